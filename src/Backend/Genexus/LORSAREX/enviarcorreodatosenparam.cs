/*
 * Sends one HTML email on behalf of a company row. execute copies the arguments into fields, and
 * initialize builds the SMTP session, the message and the cursor buffers. executePrivate first
 * runs S11106 to load the sender settings, then configures the session, logs in if needed,
 * validates the recipient, sends and logs out. S11106 reads the Empresa row by ID through
 * enviarcorreodatosenparam__default, whose cursor fills single-element arrays shared with this
 * procedure. The result comes back as the error flag and message, while subject, body and
 * mailqueEnvia are returned exactly as they were passed in.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.XML;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class enviarcorreodatosenparam : GXProcedure
	{
		/// <summary>
		/// Standalone entry: creates and owns its own context and loads the data stores. IsMain is
		/// set so that cleanup closes the connections this instance opened.
		/// </summary>
		public enviarcorreodatosenparam( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsCouldAPP = context.GetDataStore("CouldAPP");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Nested entry: reuses the caller's context, and IsMain false leaves closing the
		/// connections to the caller.
		/// </summary>
		public enviarcorreodatosenparam( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsCouldAPP = context.GetDataStore("CouldAPP");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Synchronous entry. The outputs are reset before the run, so a path that never sets them
		/// still returns false and an empty message. initialize must come before executePrivate
		/// because it creates every object executePrivate uses.
		/// </summary>
		public void execute( long aP0_EmpresaID ,
				 string aP1_to ,
				 string aP2_NomPdf ,
				 string aP3_archivoAdjunto ,
				 string aP4_adjunto3 ,
				 string aP5_adjunto4 ,
				 string aP6_adjunto5 ,
				 ref string aP7_subject ,
				 ref string aP8_bodyhtml ,
				 ref short aP9_mailqueEnvia ,
				out bool aP10_error ,
				out string aP11_errorMsg )
		{
			this.AV27EmpresaID = aP0_EmpresaID;
			this.AV44to = aP1_to;
			this.AV40NomPdf = aP2_NomPdf;
			this.AV47archivoAdjunto = aP3_archivoAdjunto;
			this.AV50adjunto3 = aP4_adjunto3;
			this.AV51adjunto4 = aP5_adjunto4;
			this.AV52adjunto5 = aP6_adjunto5;
			this.AV43subject = aP7_subject;
			this.AV16bodyhtml = aP8_bodyhtml;
			this.AV48mailqueEnvia = aP9_mailqueEnvia;
			this.AV32error = false ;
			this.AV33errorMsg = "" ;
			initialize();
			executePrivate();
			aP7_subject=this.AV43subject;
			aP8_bodyhtml=this.AV16bodyhtml;
			aP9_mailqueEnvia=this.AV48mailqueEnvia;
			aP10_error=this.AV32error;
			aP11_errorMsg=this.AV33errorMsg;
		}

		/// <summary>
		/// Does the same run as execute and also gives back the error message as the return value.
		/// </summary>
		public string executeUdp( long aP0_EmpresaID ,
				 string aP1_to ,
				 string aP2_NomPdf ,
				 string aP3_archivoAdjunto ,
				 string aP4_adjunto3 ,
				 string aP5_adjunto4 ,
				 string aP6_adjunto5 ,
				 ref string aP7_subject ,
				 ref string aP8_bodyhtml ,
				 ref short aP9_mailqueEnvia ,
				out bool aP10_error )
		{
			execute(aP0_EmpresaID, aP1_to, aP2_NomPdf, aP3_archivoAdjunto, aP4_adjunto3, aP5_adjunto4, aP6_adjunto5, ref aP7_subject, ref aP8_bodyhtml, ref aP9_mailqueEnvia, out aP10_error, out aP11_errorMsg);
			return AV33errorMsg ;
		}

		/// <summary>
		/// Queues the send on a thread-pool worker, using a new instance whose context takes the
		/// caller's submit configuration, and returns without waiting. The out values are copied
		/// from this instance's own fields, not from the worker instance.
		/// </summary>
		public void executeSubmit( long aP0_EmpresaID ,
				 string aP1_to ,
				 string aP2_NomPdf ,
				 string aP3_archivoAdjunto ,
				 string aP4_adjunto3 ,
				 string aP5_adjunto4 ,
				 string aP6_adjunto5 ,
				 ref string aP7_subject ,
				 ref string aP8_bodyhtml ,
				 ref short aP9_mailqueEnvia ,
				out bool aP10_error ,
				out string aP11_errorMsg )
		{
			enviarcorreodatosenparam objenviarcorreodatosenparam;
			objenviarcorreodatosenparam = new enviarcorreodatosenparam();
			objenviarcorreodatosenparam.AV27EmpresaID = aP0_EmpresaID;
			objenviarcorreodatosenparam.AV44to = aP1_to;
			objenviarcorreodatosenparam.AV40NomPdf = aP2_NomPdf;
			objenviarcorreodatosenparam.AV47archivoAdjunto = aP3_archivoAdjunto;
			objenviarcorreodatosenparam.AV50adjunto3 = aP4_adjunto3;
			objenviarcorreodatosenparam.AV51adjunto4 = aP5_adjunto4;
			objenviarcorreodatosenparam.AV52adjunto5 = aP6_adjunto5;
			objenviarcorreodatosenparam.AV43subject = aP7_subject;
			objenviarcorreodatosenparam.AV16bodyhtml = aP8_bodyhtml;
			objenviarcorreodatosenparam.AV48mailqueEnvia = aP9_mailqueEnvia;
			objenviarcorreodatosenparam.AV32error = false ;
			objenviarcorreodatosenparam.AV33errorMsg = "" ;
			objenviarcorreodatosenparam.context.SetSubmitInitialConfig(context);
			objenviarcorreodatosenparam.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ), objenviarcorreodatosenparam );
			aP7_subject=this.AV43subject;
			aP8_bodyhtml=this.AV16bodyhtml;
			aP9_mailqueEnvia=this.AV48mailqueEnvia;
			aP10_error=this.AV32error;
			aP11_errorMsg=this.AV33errorMsg;
		}

		/// <summary>
		/// Thread-pool callback: writes any exception from the background run to the event log
		/// under "Design" and then rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((enviarcorreodatosenparam)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// The steps run in this order: load the settings, configure the session, log in if
		/// required, then validate the recipient and send only if login did not fail. Logout and
		/// cleanup run on every path that reaches the end.
		/// </summary>
		void executePrivate( )
		{
			S11106 ();
			if (returnInSub)
			{
				this.cleanup();
				return;
			}
			AV32error = false ;
			new prcdebugfile(context ).execute(  AV55Pgmname,  "enviar correos:") ;
			AV39MensSMTP.Host = AV25EmpresaCorreoSMTP;
			AV39MensSMTP.Sender.Name = AV28EmpresaNomComercial;
			AV39MensSMTP.Sender.Address = AV8EmpresaCorreo;
			// Secure and Authentication are switched on only when the stored flag equals 1. Any
			// other value leaves the session's own default in place.
			if ( AV24EmpresaCorreoSecure == 1 )
			{
				AV39MensSMTP.Secure = 1;
			}
			AV39MensSMTP.Port = AV9EmpresaCorreoPort;
			if ( AV22EmpresaCorreoAutenticacion == 1 )
			{
				AV39MensSMTP.Authentication = 1;
				AV39MensSMTP.UserName = AV26EmpresaCorreoUsuario;
				AV39MensSMTP.Password = AV23EmpresaCorreoPassword;
				new prcdebugfile(context ).execute(  AV55Pgmname,  "user:"+StringUtil.Trim( AV26EmpresaCorreoUsuario)) ;
				new prcdebugfile(context ).execute(  AV55Pgmname,  "correo:"+StringUtil.Trim( AV8EmpresaCorreo)+"-- server:"+StringUtil.Trim( AV25EmpresaCorreoSMTP)+"-- port:"+StringUtil.Str( AV9EmpresaCorreoPort, 7, 0)) ;
				// A login failure sets the error flag, which skips the whole send block below.
				// With authentication off, no login is attempted and the flag stays false.
				AV39MensSMTP.Login();
				AV31errCode = (short)(AV39MensSMTP.ErrCode);
				if ( AV31errCode != 0 )
				{
					AV32error = true ;
					AV33errorMsg = AV39MensSMTP.ErrDescription;
					new prcdebugfile(context ).execute(  AV55Pgmname,  "error") ;
					new prcdebugfile(context ).execute(  AV55Pgmname,  AV33errorMsg) ;
				}
			}
			AV17cantEnviados = 0;
			AV18cantEnviar = 1;
			new prcdebugfile(context ).execute(  AV55Pgmname,  "login:"+StringUtil.BoolToStr( AV32error)+StringUtil.NewLine()+StringUtil.Trim( AV33errorMsg)) ;
			if ( ! (AV32error) )
			{
				GXt_char1 = AV13MailMensajeTo;
				// The raw recipient goes through sacocaracteresnovisibles, and only its output is
				// validated and used.
				new sacocaracteresnovisibles(context ).execute( ref  AV44to, out  GXt_char1) ;
				AV13MailMensajeTo = GXt_char1;
				// Accepts exactly one address: word characters with optional -, +, . or '
				// separators, then an @, then a domain containing at least one dot. A
				// comma-separated list or a domain without a dot fails. The second alternative
				// also lets an empty or whitespace-only string match.
				if ( GxRegex.IsMatch( AV13MailMensajeTo, "^((\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*)|(\\s*))$") )
				{
					// The address is also used as the display name.
					AV21DirTo.Address = AV13MailMensajeTo;
					AV21DirTo.Name = AV13MailMensajeTo;
					// The message, its attachments and its recipients are cleared first, so
					// nothing from an earlier use of AV30Envio carries over.
					AV30Envio.Clear();
					AV30Envio.Attachments.Clear();
					AV30Envio.To.Clear();
					AV30Envio.To.Add(AV21DirTo);
					AV30Envio.From.Address = AV8EmpresaCorreo;
					AV30Envio.From.Name = AV28EmpresaNomComercial;
					AV30Envio.Subject = AV43subject;
					AV30Envio.HTMLText = AV16bodyhtml;
					// Each of the five paths is attached only when it is non-blank after trimming,
					// in argument order. The same path given twice is attached twice.
					if ( StringUtil.StrCmp(StringUtil.Trim( AV40NomPdf), "") != 0 )
					{
						AV30Envio.Attachments.Add(AV40NomPdf);
					}
					if ( StringUtil.StrCmp(StringUtil.Trim( AV47archivoAdjunto), "") != 0 )
					{
						AV30Envio.Attachments.Add(AV47archivoAdjunto);
					}
					if ( StringUtil.StrCmp(StringUtil.Trim( AV50adjunto3), "") != 0 )
					{
						AV30Envio.Attachments.Add(AV50adjunto3);
					}
					if ( StringUtil.StrCmp(StringUtil.Trim( AV51adjunto4), "") != 0 )
					{
						AV30Envio.Attachments.Add(AV51adjunto4);
					}
					if ( StringUtil.StrCmp(StringUtil.Trim( AV52adjunto5), "") != 0 )
					{
						AV30Envio.Attachments.Add(AV52adjunto5);
					}
					// The send result sets the final flag. Success clears the error and the
					// message; a nonzero ErrCode replaces them with the session's description.
					AV39MensSMTP.Send(AV30Envio);
					if ( AV39MensSMTP.ErrCode != 0 )
					{
						AV33errorMsg = AV39MensSMTP.ErrDescription;
						AV32error = true ;
						new prcdebug(context ).execute(  "error en envío") ;
					}
					else
					{
						AV33errorMsg = "";
						AV32error = false ;
						new prcdebug(context ).execute(  "Mensaje enviado con exito") ;
					}
					// The status fields follow the error flag: processed 1 and error 0 on success,
					// the reverse on failure.
					if ( ! (AV32error) )
					{
						AV10MailMensajeError = "";
						AV11MailMensajeErrorBool = 0;
						AV12mailMensajeProcesado = 1;
					}
					else
					{
						AV10MailMensajeError = AV33errorMsg;
						AV11MailMensajeErrorBool = 1;
						AV12mailMensajeProcesado = 0;
					}
				}
				else
				{
					// A recipient that fails the pattern is reported as an error, and Send is
					// never called.
					AV10MailMensajeError = "Destinatario no valido";
					AV11MailMensajeErrorBool = 1;
					AV12mailMensajeProcesado = 0;
					AV32error = true ;
					AV33errorMsg = AV10MailMensajeError;
				}
			}
			// Logout runs even when login failed or was never attempted.
			AV39MensSMTP.Logout();
			this.cleanup();
		}

		/// <summary>
		/// Loads the company's mail settings into the AV fields. The break means the loop body runs
		/// at most once. If no row matches the ID, nothing is assigned, and the fields keep the
		/// empty strings and zeros set by initialize.
		/// </summary>
		protected void S11106( )
		{
			/* Using cursor P00872 */
			pr_default.execute(0, new Object[] {AV27EmpresaID});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P00872_A1EmpresaId[0];
				A172EmpresaNomComercial = P00872_A172EmpresaNomComercial[0];
				A174EmpresaCorreo = P00872_A174EmpresaCorreo[0];
				A181EmpresaCorreoUsuario = P00872_A181EmpresaCorreoUsuario[0];
				A182EmpresaCorreoPassword = P00872_A182EmpresaCorreoPassword[0];
				A184EmpresaCorreoSMTP = P00872_A184EmpresaCorreoSMTP[0];
				A183EmpresaCorreoSecure = P00872_A183EmpresaCorreoSecure[0];
				A250EmpresaCorreoPort = P00872_A250EmpresaCorreoPort[0];
				A251EmpresaCorreoAutenticacion = P00872_A251EmpresaCorreoAutenticacion[0];
				// In mode 1 the row's mail columns are ignored, except for the trade name. The
				// address and password come from the MAILNOTIFICACIONES parameters, the login user
				// equals that address, and the host, port 587, secure and authentication values
				// are fixed.
				if ( AV48mailqueEnvia == 1 )
				{
					new prcgetparm(context ).execute(  "MAILNOTIFICACIONESUSUARIO", out  AV8EmpresaCorreo) ;
					AV28EmpresaNomComercial = A172EmpresaNomComercial;
					AV26EmpresaCorreoUsuario = AV8EmpresaCorreo;
					new prcgetparm(context ).execute(  "MAILNOTIFICACIONESPASSWORD", out  AV23EmpresaCorreoPassword) ;
					AV25EmpresaCorreoSMTP = "smtp.gmail.com";
					AV24EmpresaCorreoSecure = 1;
					AV9EmpresaCorreoPort = 587;
					AV22EmpresaCorreoAutenticacion = 1;
				}
				else
				{
					AV8EmpresaCorreo = A174EmpresaCorreo;
					AV28EmpresaNomComercial = A172EmpresaNomComercial;
					AV26EmpresaCorreoUsuario = A181EmpresaCorreoUsuario;
					AV23EmpresaCorreoPassword = A182EmpresaCorreoPassword;
					AV25EmpresaCorreoSMTP = A184EmpresaCorreoSMTP;
					AV24EmpresaCorreoSecure = A183EmpresaCorreoSecure;
					AV9EmpresaCorreoPort = A250EmpresaCorreoPort;
					AV22EmpresaCorreoAutenticacion = A251EmpresaCorreoAutenticacion;
				}
				// A non-blank USUARIOCORREOLOGIN parameter overrides the login user in both
				// branches.
				new prcgetparm(context ).execute(  "USUARIOCORREOLOGIN", out  AV49UsuarioCorreoLogin) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV49UsuarioCorreoLogin)) )
				{
					AV26EmpresaCorreoUsuario = AV49UsuarioCorreoLogin;
				}
				// Outside mode 1 the sender address becomes the row's user column instead of
				// EmpresaCorreo. For example, with correo A, usuario B and a login parameter C,
				// the sender is B and the login user is C. If the parameter is blank, both are B.
				if ( AV48mailqueEnvia != 1 )
				{
					AV8EmpresaCorreo = A181EmpresaCorreoUsuario;
				}
				break;
			}
			pr_default.close(0);
		}

		/// <summary>
		/// Connections are closed only when this instance created its own context (IsMain).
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

		/// <summary>
		/// Creates the SMTP session, the recipient, the message and the single-element buffers,
		/// then binds those buffers to pr_default. S11106 reads row values from these buffers, so
		/// this must run before executePrivate.
		/// </summary>
		public override void initialize( )
		{
			AV55Pgmname = "";
			AV39MensSMTP = new GeneXus.Mail.GXSMTPSession(context.GetPhysicalPath());
			AV25EmpresaCorreoSMTP = "";
			AV28EmpresaNomComercial = "";
			AV8EmpresaCorreo = "";
			AV26EmpresaCorreoUsuario = "";
			AV23EmpresaCorreoPassword = "";
			AV13MailMensajeTo = "";
			GXt_char1 = "";
			AV21DirTo = new GeneXus.Mail.GXMailRecipient();
			AV30Envio = new GeneXus.Mail.GXMailMessage();
			AV10MailMensajeError = "";
			scmdbuf = "";
			P00872_A1EmpresaId = new long[1] ;
			P00872_A172EmpresaNomComercial = new string[] {""} ;
			P00872_A174EmpresaCorreo = new string[] {""} ;
			P00872_A181EmpresaCorreoUsuario = new string[] {""} ;
			P00872_A182EmpresaCorreoPassword = new string[] {""} ;
			P00872_A184EmpresaCorreoSMTP = new string[] {""} ;
			P00872_A183EmpresaCorreoSecure = new short[1] ;
			P00872_A250EmpresaCorreoPort = new int[1] ;
			P00872_A251EmpresaCorreoAutenticacion = new short[1] ;
			A172EmpresaNomComercial = "";
			A174EmpresaCorreo = "";
			A181EmpresaCorreoUsuario = "";
			A182EmpresaCorreoPassword = "";
			A184EmpresaCorreoSMTP = "";
			AV49UsuarioCorreoLogin = "";
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.enviarcorreodatosenparam__default(),
				new Object[][] {
					new Object[] {
					P00872_A1EmpresaId, P00872_A172EmpresaNomComercial, P00872_A174EmpresaCorreo, P00872_A181EmpresaCorreoUsuario, P00872_A182EmpresaCorreoPassword, P00872_A184EmpresaCorreoSMTP, P00872_A183EmpresaCorreoSecure, P00872_A250EmpresaCorreoPort, P00872_A251EmpresaCorreoAutenticacion
					}
				}
			);
			/* GeneXus formulas. */
			AV55Pgmname = "EnviarCorreoDatosenParam";
			context.Gx_err = 0;
		}

		/// <summary>
		/// A value of 1 makes S11106 use the parameter-based sender settings; any other value uses
		/// the company row.
		/// </summary>
		private short AV48mailqueEnvia ;
		private short AV24EmpresaCorreoSecure ;
		private short AV22EmpresaCorreoAutenticacion ;
		private short AV31errCode ;
		private short AV17cantEnviados ;
		private short AV18cantEnviar ;
		private short AV11MailMensajeErrorBool ;
		private short AV12mailMensajeProcesado ;
		private short A183EmpresaCorreoSecure ;
		private short A251EmpresaCorreoAutenticacion ;
		private int AV9EmpresaCorreoPort ;
		private int A250EmpresaCorreoPort ;
		private long AV27EmpresaID ;
		private long A1EmpresaId ;
		private string AV55Pgmname ;
		private string GXt_char1 ;
		private string scmdbuf ;
		private bool returnInSub ;
		private bool AV32error ;
		private string AV44to ;
		private string AV40NomPdf ;
		private string AV47archivoAdjunto ;
		private string AV50adjunto3 ;
		private string AV51adjunto4 ;
		private string AV52adjunto5 ;
		private string AV43subject ;
		private string AV16bodyhtml ;
		private string AV33errorMsg ;
		private string AV25EmpresaCorreoSMTP ;
		private string AV28EmpresaNomComercial ;
		private string AV8EmpresaCorreo ;
		private string AV26EmpresaCorreoUsuario ;
		private string AV23EmpresaCorreoPassword ;
		private string AV13MailMensajeTo ;
		private string AV10MailMensajeError ;
		private string A172EmpresaNomComercial ;
		private string A174EmpresaCorreo ;
		private string A181EmpresaCorreoUsuario ;
		private string A182EmpresaCorreoPassword ;
		private string A184EmpresaCorreoSMTP ;
		private string AV49UsuarioCorreoLogin ;
		private IGxDataStore dsCouldAPP ;
		private IGxDataStore dsDefault ;
		private string aP7_subject ;
		private string aP8_bodyhtml ;
		private short aP9_mailqueEnvia ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// One-element buffers that getResults fills for the current row. Their order must match
		/// both the provider registration in initialize and the SELECT column order.
		/// </summary>
		private long[] P00872_A1EmpresaId ;
		private string[] P00872_A172EmpresaNomComercial ;
		private string[] P00872_A174EmpresaCorreo ;
		private string[] P00872_A181EmpresaCorreoUsuario ;
		private string[] P00872_A182EmpresaCorreoPassword ;
		private string[] P00872_A184EmpresaCorreoSMTP ;
		private short[] P00872_A183EmpresaCorreoSecure ;
		private int[] P00872_A250EmpresaCorreoPort ;
		private short[] P00872_A251EmpresaCorreoAutenticacion ;
		private bool aP10_error ;
		private string aP11_errorMsg ;
		private GeneXus.Mail.GXMailMessage AV30Envio ;
		private GeneXus.Mail.GXMailRecipient AV21DirTo ;
		private GeneXus.Mail.GXSMTPSession AV39MensSMTP ;
	}

	public class enviarcorreodatosenparam__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static and built once on first use, so all instances share the same definitions.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 Object[] prmP00872;
				 prmP00872 = new Object[] {
				 new Object[] {"@AV27EmpresaID",SqlDbType.Decimal,18,0}
				};
				 // NOLOCK reads without taking shared locks, so uncommitted changes can be seen.
				 // The only parameter is the company ID, declared as a decimal of 18 digits.
				 def= new CursorDef[] {
					 new CursorDef("P00872", "SELECT [EmpresaId], [EmpresaNomComercial], [EmpresaCorreo], [EmpresaCorreoUsuario], [EmpresaCorreoPassword], [EmpresaCorreoSMTP], [EmpresaCorreoSecure], [EmpresaCorreoPort], [EmpresaCorreoAutenticacion] FROM [Empresa] WITH (NOLOCK) WHERE [EmpresaId] = @AV27EmpresaID ORDER BY [EmpresaId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00872,1, 0 ,true,true )
				 };
			 }
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
					// Columns 1 to 9 map to buf[0] to buf[8] in SELECT order. Changing the SELECT
					// needs matching changes here and in initialize.
					case 0 :
						((long[]) buf[0])[0] = rslt.getLong(1);
						((string[]) buf[1])[0] = rslt.getVarchar(2);
						((string[]) buf[2])[0] = rslt.getVarchar(3);
						((string[]) buf[3])[0] = rslt.getVarchar(4);
						((string[]) buf[4])[0] = rslt.getVarchar(5);
						((string[]) buf[5])[0] = rslt.getVarchar(6);
						((short[]) buf[6])[0] = rslt.getShort(7);
						((int[]) buf[7])[0] = rslt.getInt(8);
						((short[]) buf[8])[0] = rslt.getShort(9);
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
						// Binds the company ID as a long.
						stmt.SetParameter(1, (long)parms[0]);
						return;
			}
		}

	}

}
