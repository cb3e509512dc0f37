/*
 * Writes the stored XML of one SobreEE row, chosen by company and SobreEEId, to a file and returns
 * the path it built. execute copies the arguments into fields, initialize creates cursor P009D2
 * bound to one-slot result arrays, and executePrivate runs the query. executePrivate then reads
 * the first row, asks prcgetparm for the folder in MAILCARPETAENVIOADJUNTOS and writes the file
 * there. When no row matches, the returned path is "" and no file is written. The nested helper
 * class holds the SQL and maps its parameters and columns by position.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class generosobreee_paraadjuntar : GXProcedure
	{
		/// <summary>
		/// This constructor is for standalone use: it builds its own context and data stores, and
		/// IsMain makes cleanup close the connections.
		/// </summary>
		public generosobreee_paraadjuntar( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// This constructor is for calls from another procedure: it shares the caller's context,
		/// and cleanup leaves those connections open.
		/// </summary>
		public generosobreee_paraadjuntar( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// The out argument is set only after executePrivate returns. initialize must run first
		/// because it creates the cursor and file object that executePrivate uses.
		/// </summary>
		public void execute( long aP0_EmpresaId ,
				long aP1_SobreEEId ,
				out string aP2_archivoadjunto )
		{
			this.AV8EmpresaId = aP0_EmpresaId;
			this.AV9SobreEEId = aP1_SobreEEId;
			this.AV10archivoadjunto = "" ;
			initialize();
			executePrivate();
			aP2_archivoadjunto=this.AV10archivoadjunto;
		}

		void executePrivate( )
		{
			AV10archivoadjunto = "";
			/* Using cursor P009D2 */
			pr_default.execute(0, new Object[] {AV8EmpresaId, AV9SobreEEId});
			// Status 101 means no row. The break limits the body to one pass, so only the first
			// matching row is used.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P009D2_A1EmpresaId[0];
				A236SobreEEId = P009D2_A236SobreEEId[0];
				A240SobreEEXml = P009D2_A240SobreEEXml[0];
				GXt_char1 = AV10archivoadjunto;
				// prcgetparm gives "" when the parameter has no row, which leaves a bare file
				// name.
				new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  GXt_char1) ;
				// The trimmed folder value is joined to "sobre-" with no separator, so it has to
				// end in one. With "/var/adj/" and SobreEEId 3, the path is
				// "/var/adj/sobre-3.xml"; Str pads the id to 10 characters and Trim removes that
				// padding.
				AV10archivoadjunto = StringUtil.Trim( GXt_char1)+"sobre-"+StringUtil.Trim( StringUtil.Str( (decimal)(A236SobreEEId), 10, 0))+".xml";
				AV11File.Source = AV10archivoadjunto;
				AV11File.WriteAllText( A240SobreEEXml, "UTF-8");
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
			P009D2_A1EmpresaId = new long[1] ;
			P009D2_A236SobreEEId = new long[1] ;
			P009D2_A240SobreEEXml = new string[] {""} ;
			A240SobreEEXml = "";
			GXt_char1 = "";
			AV11File = new GxFile(context.GetPhysicalPath());
			// Slot 0 of the outer array belongs to cursor 0. getResults fills its arrays by
			// position, so their order must follow the column order of the SELECT.
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.generosobreee_paraadjuntar__default(),
				new Object[][] {
					new Object[] {
					P009D2_A1EmpresaId, P009D2_A236SobreEEId, P009D2_A240SobreEEXml
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private long AV8EmpresaId ;
		private long AV9SobreEEId ;
		private long A1EmpresaId ;
		private long A236SobreEEId ;
		private string scmdbuf ;
		private string GXt_char1 ;
		private string AV10archivoadjunto ;
		private string A240SobreEEXml ;
		private GxFile AV11File ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private long[] P009D2_A1EmpresaId ;
		private long[] P009D2_A236SobreEEId ;
		private string[] P009D2_A240SobreEEXml ;
	}

	public class generosobreee_paraadjuntar__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// def is static, so the definitions are built on the first getCursors call and then shared
		/// by every helper instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 Object[] prmP009D2;
				 prmP009D2 = new Object[] {
				 new Object[] {"@AV8EmpresaId",SqlDbType.Decimal,18,0} ,
				 new Object[] {"@AV9SobreEEId",SqlDbType.Decimal,10,0}
				};
				 def= new CursorDef[] {
					 new CursorDef("P009D2", "SELECT [EmpresaId], [SobreEEId], [SobreEEXml] FROM [SobreEE] WITH (NOLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [SobreEEId] = @AV9SobreEEId ORDER BY [EmpresaId], [SobreEEId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP009D2,1, 0 ,true,true )
				 };
			 }
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
					// Columns are read by 1-based position (EmpresaId, SobreEEId, SobreEEXml) into
					// slot 0 of the matching buffer array.
					case 0 :
						((long[]) buf[0])[0] = rslt.getLong(1);
						((long[]) buf[1])[0] = rslt.getLong(2);
						((string[]) buf[2])[0] = rslt.getVarchar(3);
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
						// Positions 1 and 2 follow the order of the object array passed to
						// pr_default.execute: company first, then SobreEEId.
						stmt.SetParameter(1, (long)parms[0]);
						stmt.SetParameter(2, (long)parms[1]);
						return;
			}
		}

	}

}
