/*
 * Builds a digit string from a date: the year digits, then the month and day, each padded to two
 * digits. For example, month 3 and day 9 add 0309 after the year. The entry points copy the date
 * into a field, run executePrivate and hand back the string, and executeSubmit does this on a
 * thread-pool worker.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.XML;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class prcconvertirfechadateastringnum : GXProcedure
	{
		public prcconvertirfechadateastringnum( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public prcconvertirfechadateastringnum( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The output is reset before the run and then holds whatever executePrivate builds.
		/// </summary>
		public void execute( DateTime aP0_Fecha ,
				out string aP1_StringFecha )
		{
			this.AV8Fecha = aP0_Fecha;
			this.AV9StringFecha = "" ;
			initialize();
			executePrivate();
			aP1_StringFecha=this.AV9StringFecha;
		}

		public string executeUdp( DateTime aP0_Fecha )
		{
			execute(aP0_Fecha, out aP1_StringFecha);
			return AV9StringFecha ;
		}

		/// <summary>
		/// Returns without waiting. The out value is read from this instance's reset field, not
		/// from the worker instance.
		/// </summary>
		public void executeSubmit( DateTime aP0_Fecha ,
				out string aP1_StringFecha )
		{
			prcconvertirfechadateastringnum objprcconvertirfechadateastringnum;
			objprcconvertirfechadateastringnum = new prcconvertirfechadateastringnum();
			objprcconvertirfechadateastringnum.AV8Fecha = aP0_Fecha;
			objprcconvertirfechadateastringnum.AV9StringFecha = "" ;
			objprcconvertirfechadateastringnum.context.SetSubmitInitialConfig(context);
			objprcconvertirfechadateastringnum.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ), objprcconvertirfechadateastringnum );
			aP1_StringFecha=this.AV9StringFecha;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((prcconvertirfechadateastringnum)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// Str pads the year to width 10, and every later step trims it so only the digits remain.
		/// The year itself is not zero-padded: year 987 gives 987 ahead of the month.
		/// </summary>
		void executePrivate( )
		{
			AV9StringFecha = StringUtil.Str( (decimal)(DateTimeUtil.Year( AV8Fecha)), 10, 0);
			// Months 1 to 9 get a leading zero, so month 7 gives 07 while month 11 stays 11.
			if ( DateTimeUtil.Month( AV8Fecha) < 10 )
			{
				AV9StringFecha = StringUtil.Trim( AV9StringFecha) + "0" + StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Month( AV8Fecha)), 10, 0));
			}
			else
			{
				AV9StringFecha = StringUtil.Trim( AV9StringFecha) + StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Month( AV8Fecha)), 10, 0));
			}
			// The day gets the same padding, so the result is always the year digits plus four
			// more.
			if ( DateTimeUtil.Day( AV8Fecha) < 10 )
			{
				AV9StringFecha = StringUtil.Trim( AV9StringFecha) + "0" + StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Day( AV8Fecha)), 10, 0));
			}
			else
			{
				AV9StringFecha = StringUtil.Trim( AV9StringFecha) + StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Day( AV8Fecha)), 10, 0));
			}
			this.cleanup();
		}

		/// <summary>
		/// Connections are closed only when this instance created its own context.
		/// </summary>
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
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private DateTime AV8Fecha ;
		private string AV9StringFecha ;
		private string aP1_StringFecha ;
	}

}
