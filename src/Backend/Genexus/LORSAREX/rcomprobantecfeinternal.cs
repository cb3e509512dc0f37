/*
 * Renders a PDF summary of one FECab row: the issuer's name, the series and number, the issue date
 * and the security code passed in. The row is picked by company, FEFechaAlta and FECabId. The
 * document name is set before the query and the document is ended after it. All five arguments are
 * ref and are copied back, and the code never changes them. When no row matches, nothing is drawn,
 * but GxEndDocument is still called.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class rcomprobantecfeinternal : GXProcedure
	{
		public rcomprobantecfeinternal( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// This constructor shares the caller's context; cleanup then leaves the caller's
		/// connections open.
		/// </summary>
		public rcomprobantecfeinternal( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref long aP0_EmpresaId ,
				ref DateTime aP1_FEFechaAlta ,
				ref long aP2_FECabId ,
				ref string aP3_nombrepdf ,
				ref string aP4_FEHash )
		{
			this.AV8EmpresaId = aP0_EmpresaId;
			this.AV9FEFechaAlta = aP1_FEFechaAlta;
			this.AV10FECabId = aP2_FECabId;
			this.AV11nombrepdf = aP3_nombrepdf;
			this.AV12FEHash = aP4_FEHash;
			initialize();
			executePrivate();
			aP0_EmpresaId=this.AV8EmpresaId;
			aP1_FEFechaAlta=this.AV9FEFechaAlta;
			aP2_FECabId=this.AV10FECabId;
			aP3_nombrepdf=this.AV11nombrepdf;
			aP4_FEHash=this.AV12FEHash;
		}

		void executePrivate( )
		{
			// The name is set before any drawing, so it is already in place when GxEndDocument
			// closes the document.
			getPrinter().GxSetDocName(AV11nombrepdf) ;
			/* Using cursor P009C2 */
			pr_default.execute(0, new Object[] {AV8EmpresaId, AV9FEFechaAlta, AV10FECabId});
			// The break limits this to one pass, so at most one row is drawn.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A15FEEMIRznSoc = P009C2_A15FEEMIRznSoc[0];
				A5FEIDDocSerie = P009C2_A5FEIDDocSerie[0];
				A6FEIDDocNro = P009C2_A6FEIDDocNro[0];
				A7FEIDDocFchEmis = P009C2_A7FEIDDocFchEmis[0];
				// Each box is given as left, top, right and bottom; the four lines start at tops
				// 50, 80, 100 and 130 and all span 50 to 550.
				getPrinter().GxDrawText(StringUtil.RTrim( A15FEEMIRznSoc), 50, 50, 550, 70) ;
				// With series "A  " and number 123, this gives "Serie: A  Número: 123". RTrim
				// drops the trailing blanks of the series, and Trim removes the padding Str adds
				// to reach seven characters.
				getPrinter().GxDrawText("Serie: "+StringUtil.RTrim( A5FEIDDocSerie)+"  Número: "+StringUtil.Trim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)), 50, 80, 550, 100) ;
				getPrinter().GxDrawText("Fecha de emisión: "+context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/"), 50, 100, 550, 120) ;
				// The security code comes from the argument, not from the table, and only its
				// trailing blanks are cut.
				getPrinter().GxDrawText("Código de seguridad: "+StringUtil.RTrim( AV12FEHash), 50, 130, 550, 150) ;
				/* Exiting from a For First loop. */
				if (true) break;
			}
			pr_default.close(0);
			// The document is ended after the cursor is closed, whether or not a row was drawn.
			getPrinter().GxEndDocument() ;
			this.cleanup();
		}

		public void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			scmdbuf = "";
			P009C2_A15FEEMIRznSoc = new string[] {""} ;
			P009C2_A5FEIDDocSerie = new string[] {""} ;
			P009C2_A6FEIDDocNro = new int[1] ;
			P009C2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
			A15FEEMIRznSoc = "";
			A5FEIDDocSerie = "";
			A7FEIDDocFchEmis = DateTime.MinValue;
			// The four arrays are given in the column order of the SELECT, because getResults
			// fills them by that position.
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.rcomprobantecfeinternal__default(),
				new Object[][] {
					new Object[] {
					P009C2_A15FEEMIRznSoc, P009C2_A5FEIDDocSerie, P009C2_A6FEIDDocNro, P009C2_A7FEIDDocFchEmis
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private int A6FEIDDocNro ;
		private long AV8EmpresaId ;
		private long AV10FECabId ;
		private string scmdbuf ;
		private DateTime AV9FEFechaAlta ;
		private DateTime A7FEIDDocFchEmis ;
		private string AV11nombrepdf ;
		private string AV12FEHash ;
		private string A15FEEMIRznSoc ;
		private string A5FEIDDocSerie ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P009C2_A15FEEMIRznSoc ;
		private string[] P009C2_A5FEIDDocSerie ;
		private int[] P009C2_A6FEIDDocNro ;
		private DateTime[] P009C2_A7FEIDDocFchEmis ;
	}

	public class rcomprobantecfeinternal__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so the query definition is built once and reused by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 Object[] prmP009C2;
				 // Parameters in placeholder order: company as Decimal(18), the date as DateTime,
				 // and FECabId as Decimal(15).
				 prmP009C2 = new Object[] {
				 new Object[] {"@AV8EmpresaId",SqlDbType.Decimal,18,0} ,
				 new Object[] {"@AV9FEFechaAlta",SqlDbType.DateTime,8,0} ,
				 new Object[] {"@AV10FECabId",SqlDbType.Decimal,15,0}
				};
				 def= new CursorDef[] {
					 new CursorDef("P009C2", "SELECT [FEEMIRznSoc], [FEIDDocSerie], [FEIDDocNro], [FEIDDocFchEmis] FROM [FECab] WITH (NOLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [FEFechaAlta] = @AV9FEFechaAlta and [FECabId] = @AV10FECabId ORDER BY [EmpresaId], [FEFechaAlta], [FECabId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP009C2,1, 0 ,true,true )
				 };
			 }
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
					// Columns by 1-based position: issuer name, series, number as int, and issue
					// date.
					case 0 :
						((string[]) buf[0])[0] = rslt.getVarchar(1);
						((string[]) buf[1])[0] = rslt.getVarchar(2);
						((int[]) buf[2])[0] = rslt.getInt(3);
						((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
						return;
			}
		}

		public void setParameters( int cursor ,
                                   IFieldSetter stmt ,
                                   Object[] parms )
		{
			switch ( cursor )
			{
					case 0 :
						// Positions 1 to 3 follow the object array given to pr_default.execute:
						// company, date, then FECabId.
						stmt.SetParameter(1, (long)parms[0]);
						stmt.SetParameter(2, (DateTime)parms[1]);
						stmt.SetParameter(3, (long)parms[2]);
						return;
			}
		}

	}

}
