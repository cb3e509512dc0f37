/*
 * Looks up a configuration value by name in the Parm table and returns it through the out
 * argument. execute stores the name, initialize creates cursor P000M2 wired to one-slot arrays,
 * and executePrivate copies the value of the first matching row. A name with no row yields "".
 * Callers such as generosobreee_paraadjuntar pass their own context through the second
 * constructor, so the lookup runs on the caller's connections.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class prcgetparm : GXProcedure
	{
		public prcgetparm( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// This constructor shares the caller's context; with IsMain false, cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public prcgetparm( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( string aP0_ParmNom ,
				out string aP1_ParmValor )
		{
			this.AV8ParmNom = aP0_ParmNom;
			this.AV9ParmValor = "" ;
			initialize();
			executePrivate();
			aP1_ParmValor=this.AV9ParmValor;
		}

		void executePrivate( )
		{
			// When no row matches, the loop never runs and this "" is what the caller receives.
			AV9ParmValor = "";
			/* Using cursor P000M2 */
			pr_default.execute(0, new Object[] {AV8ParmNom});
			// The break keeps the first row only. If several rows shared a name, ORDER BY on that
			// same column would not fix which of them comes first.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A20ParmNom = P000M2_A20ParmNom[0];
				A21ParmValor = P000M2_A21ParmValor[0];
				AV9ParmValor = A21ParmValor;
				/* Exiting from a For First loop. */
				if (true) break;
			}
			pr_default.close(0);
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
			P000M2_A20ParmNom = new string[] {""} ;
			P000M2_A21ParmValor = new string[] {""} ;
			A20ParmNom = "";
			A21ParmValor = "";
			// Cursor 0's buffer arrays are listed in the column order of the SELECT, ParmNom then
			// ParmValor, which is how getResults fills them.
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.prcgetparm__default(),
				new Object[][] {
					new Object[] {
					P000M2_A20ParmNom, P000M2_A21ParmValor
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private string AV8ParmNom ;
		private string AV9ParmValor ;
		private string scmdbuf ;
		private string A20ParmNom ;
		private string A21ParmValor ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P000M2_A20ParmNom ;
		private string[] P000M2_A21ParmValor ;
	}

	public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so the definition is built once and shared by every instance of the helper.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 Object[] prmP000M2;
				 // The single parameter is the name, bound as VarChar with length 40 and filled at
				 // position 1 by setParameters.
				 prmP000M2 = new Object[] {
				 new Object[] {"@AV8ParmNom",SqlDbType.VarChar,40,0}
				};
				 def= new CursorDef[] {
					 new CursorDef("P000M2", "SELECT [ParmNom], [ParmValor] FROM [Parm] WITH (NOLOCK) WHERE [ParmNom] = @AV8ParmNom ORDER BY [ParmNom] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000M2,1, 0 ,true,true )
				 };
			 }
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
					// Columns are read by 1-based position into slot 0 of each buffer array: the
					// name first, the value second.
					case 0 :
						((string[]) buf[0])[0] = rslt.getVarchar(1);
						((string[]) buf[1])[0] = rslt.getVarchar(2);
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
						stmt.SetParameter(1, (string)parms[0]);
						return;
			}
		}

	}

}
