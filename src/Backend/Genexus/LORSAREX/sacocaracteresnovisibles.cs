/*
 * Removes every control character, format character and whitespace character from a text and
 * returns the result in the out argument; the ref argument is copied back unchanged. Ordinary
 * spaces between words are removed too, so "A B\t1" gives "AB1". The procedure keeps no state
 * beyond the two strings, and with a shared context cleanup leaves the caller's connections open.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class sacocaracteresnovisibles : GXProcedure
	{
		public sacocaracteresnovisibles( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public sacocaracteresnovisibles( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref string aP0_texto ,
				out string aP1_limpio )
		{
			this.AV8texto = aP0_texto;
			this.AV9limpio = "" ;
			initialize();
			executePrivate();
			aP0_texto=this.AV8texto;
			aP1_limpio=this.AV9limpio;
		}

		void executePrivate( )
		{
			/* Control and format characters (zero-width spaces, BOM) and blanks of any kind. */
			AV9limpio = GxRegex.Replace( AV8texto, "[\\p{Cc}\\p{Cf}\\s]", "");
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
		private string AV9limpio ;
	}

}
