/*
 * Appends one line to a log file whose name is the given program name plus ".log". The line is the
 * current date and time, a space, the text and a newline. prcdebug calls it with "debug" to write
 * to debug.log.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class prcdebugfile : GXProcedure
	{
		public prcdebugfile( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public prcdebugfile( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Pgmname ,
				string aP1_texto )
		{
			this.AV8Pgmname = aP0_Pgmname;
			this.AV9texto = aP1_texto;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			// Trim keeps surrounding blanks out of the file name, so " debug " still gives
			// debug.log.
			AV10File.Source = StringUtil.Trim( AV8Pgmname)+".log";
			// Every call appends to the file; nothing here truncates or replaces it.
			AV10File.AppendAllText( context.localUtil.TToC( DateTimeUtil.Now( context), 10, 8, 0, 3, "/", ":", " ")+" "+AV9texto+StringUtil.NewLine( ), "");
			this.cleanup();
		}

		public void cleanup( )
		{
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		public override void initialize( )
		{
			AV10File = new GxFile(context.GetPhysicalPath());
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private string AV8Pgmname ;
		private string AV9texto ;
		private GxFile AV10File ;
	}

}
