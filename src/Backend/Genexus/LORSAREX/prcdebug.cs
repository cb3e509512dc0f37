/*
 * Writes a text to the debug log by passing it to prcdebugfile under the program name "debug", so
 * each call adds one timestamped line to debug.log. It shares its context with that call and keeps
 * only the text as state.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class prcdebug : GXProcedure
	{
		public prcdebug( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public prcdebug( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_texto )
		{
			this.AV8texto = aP0_texto;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			new prcdebugfile(context ).execute(  "debug",  AV8texto) ;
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
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private string AV8texto ;
	}

}
