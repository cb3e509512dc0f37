/*
 * Shows a one-field web form prefilled with an address looked up by issuer document number. On
 * confirm, it builds a PDF path, an optional attachment and a subject for one FECab row and hands
 * them to enviarcorreodatosenparam. The four inputs (company id, date, header id, document number)
 * arrive through execute, the URL query read by INITWEB, or setparameters. They round-trip through
 * hidden fields so STRUP9B0 restores them on POST. webExecute drives PA9B2, WS9B2 (START9B2 then
 * EVT9B2) and WE9B2. The helper class defines both SQL cursors and copies each row into
 * one-element buffers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Http.Client;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Encryption;
using GeneXus.Web.Security;
using GeneXus.Programs;
using System.Data.SqlClient;
namespace GeneXus.Programs {
   /// <summary>
   /// HTTP handler that keeps session state. Its fields hold the four inputs, the controls'
   /// internal names and the per-row cursor buffers that initialize allocates.
   /// </summary>
   public class enviocorreopdf_externos : GXHttpHandler, System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// Used when this handler serves the request itself. It builds its own context and loads the
      /// data stores, and IsMain true makes cleanup close the connections at the end.
      /// </summary>
      public enviocorreopdf_externos( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Used when another object calls this one. It shares the caller's context, and IsMain false
      /// keeps cleanup from closing the caller's connections.
      /// </summary>
      public enviocorreopdf_externos( IGxContext context )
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
      /// Copies the by-ref arguments into the AV fields, runs the page and copies the fields back.
      /// A caller therefore sees any value the run replaced, for example a company id restored from
      /// the posted vEMPRESAID hidden field.
      /// </summary>
      public void execute( ref long aP0_EmpresaId ,
                           ref DateTime aP1_FEFechaAlta ,
                           ref long aP2_FECabId ,
                           ref string aP3_eFacRUTEmisorDocNro )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV10FEFechaAlta = aP1_FEFechaAlta;
         this.AV9FECabId = aP2_FECabId;
         this.AV7eFacRUTEmisorDocNro = aP3_eFacRUTEmisorDocNro;
         executePrivate();
         aP0_EmpresaId=this.AV8EmpresaId;
         aP1_FEFechaAlta=this.AV10FEFechaAlta;
         aP2_FECabId=this.AV9FECabId;
         aP3_eFacRUTEmisorDocNro=this.AV7eFacRUTEmisorDocNro;
      }

      private void executePrivate( )
      {
         isStatic = false ;
         webExecute();
      }

      protected override void createObjects( )
      {
      }

      /// <summary>
      /// Reads URL parameters only while nGotPars is 0; getresponse sets it to 1. The first
      /// parameter is decrypted and checked against the two Ajax markers. In the plain-page case
      /// the raw value is used instead.
      /// </summary>
      protected void INITWEB( )
      {
         context.SetDefaultTheme("Classic");
         initialize_properties( ) ;
         if ( nGotPars == 0 )
         {
            entryPointCalled = false;
            gxfirstwebparm = GetNextPar( );
            gxfirstwebparm_bkp = gxfirstwebparm;
            // The undecrypted value is kept in gxfirstwebparm_bkp because the plain-page branch
            // below discards the decrypted text and restores the original.
            gxfirstwebparm = DecryptAjaxCall( gxfirstwebparm);
            if ( StringUtil.StrCmp(gxfirstwebparm, "dyncall") == 0 )
            {
               setAjaxCallMode();
               if ( ! IsValidAjaxCall( true) )
               {
                  GxWebError = 1;
                  return  ;
               }
               // dyncall handles the remainder of the request, so none of the four variables are
               // read in this mode.
               dyncall( GetNextPar( )) ;
               return  ;
            }
            else if ( StringUtil.StrCmp(gxfirstwebparm, "gxajaxEvt") == 0 )
            {
               setAjaxEventMode();
               if ( ! IsValidAjaxCall( true) )
               {
                  GxWebError = 1;
                  return  ;
               }
               // In event mode the first parameter was only the marker, so the following one is
               // treated as the company id.
               gxfirstwebparm = GetNextPar( );
            }
            else
            {
               if ( ! IsValidAjaxCall( false) )
               {
                  GxWebError = 1;
                  return  ;
               }
               gxfirstwebparm = gxfirstwebparm_bkp;
            }
            if ( ! entryPointCalled )
            {
               // The same text is then compared with "viewer". When it equals that marker, the
               // other three parameters are not read and keep their previous values.
               AV8EmpresaId = (long)(NumberUtil.Val( gxfirstwebparm, ".")) ;
               // Each parsed value is also echoed into the Ajax response so the client copy
               // matches. Here the id is formatted as up to 18 digits with no decimals and
               // left-trimmed.
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8EmpresaId), 18, 0)));
               if ( StringUtil.StrCmp(gxfirstwebparm, "viewer") != 0 )
               {
                  // The read order (date, header id, document number) must match the
                  // comma-separated query string that RenderHtmlOpenForm writes into the form
                  // action.
                  AV10FEFechaAlta = context.localUtil.ParseDateParm( GetNextPar( ));
                  context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEFechaAlta", context.localUtil.Format(AV10FEFechaAlta, "99/99/99"));
                  AV9FECabId = (long)(NumberUtil.Val( GetNextPar( ), "."));
                  context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV9FECabId", StringUtil.LTrim( StringUtil.Str( (decimal)(AV9FECabId), 15, 0)));
                  AV7eFacRUTEmisorDocNro = GetNextPar( );
                  context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV7eFacRUTEmisorDocNro", AV7eFacRUTEmisorDocNro);
               }
            }
         }
      }

      public override void webExecute( )
      {
         // createObjects and initialize run only while initialized is 0; initialize allocates the
         // cursor buffers that E129B2 and S112 read.
         if ( ( initialized == 0 ) )
         {
            createObjects();
            initialize();
         }
         INITWEB( ) ;
         // A call that INITWEB put into Ajax call mode is answered by AjaxCallEventStd and skips
         // the event and render steps.
         if ( isAjaxCallMode( ) )
         {
            AjaxCallEventStd( ) ;
         }
         else
         {
            // PA9B2 runs even when INITWEB set GxWebError to 1; only the event handling and
            // rendering below depend on that flag.
            PA9B2( ) ;
            if ( ( GxWebError == 0 ) && ( ! isAjaxCallMode( ) ) )
            {
               AV21Pgmname = "EnvioCorreoPDF_Externos";
               context.Gx_err = 0;
               WS9B2( ) ;
               if ( ! isAjaxCallMode( ) )
               {
                  WE9B2( ) ;
               }
            }
            // For Ajax requests, output is re-enabled and the answer becomes either the JSON
            // response or a redirect, when an event left a location in wjLoc.
            if ( ( GxWebError == 0 ) && context.isAjaxRequest( ) )
            {
               enableOutput();
               if ( ! context.isAjaxRequest( ) )
               {
                  context.GX_webresponse.AppendHeader("Cache-Control", "max-age=0");
               }
               if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) )
               {
                  context.GX_webresponse.AddString(context.getJSONResponse( ));
               }
               else
               {
                  if ( context.isAjaxRequest( ) )
                  {
                     disableOutput();
                  }
                  RenderHtmlHeaders( ) ;
                  context.Redirect( context.wjLoc );
                  context.DispatchAjaxCommands( );
               }
            }
         }
         // Flushes output and, for a handler that owns its context, closes the connections; every
         // pass through webExecute ends here.
         cleanup();
      }

      protected void RenderHtmlHeaders( )
      {
         // The head includes the meta items START9B2 adds to Form.Meta.
         GxWebStd.gx_html_headers( context, 0, "", "", Form.Meta, Form.Metaequiv);
      }

      /// <summary>
      /// Writes the title, an optional BASE tag, the styles and the script includes. Smart devices
      /// get a separate script set. It then opens the body and the form.
      /// </summary>
      protected void RenderHtmlOpenForm( )
      {
         context.WriteHtmlText( "<title>") ;
         context.SendWebValue( "EnvioCorreoPDF_Externos por periodo") ;
         context.WriteHtmlTextNl( "</title>") ;
         // sDynURL is non-empty only after getresponse sets it, so the BASE tag appears only in
         // wrapped rendering.
         if ( StringUtil.Len( sDynURL) > 0 )
         {
            context.WriteHtmlText( "<BASE href=\""+sDynURL+"\" />") ;
         }
         define_styles( ) ;
         if ( ! context.isSmartDevice( ) )
         {
            context.AddJavascriptSource("gxtimezone.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxgral.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxcfg.js", "?2023111719272980");
         }
         else
         {
            context.AddJavascriptSource("gxtimezone.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxapiSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxfxSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxhtmlSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxtypesSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxpopupSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxfrmutlSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxgridSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("JavaScripTableSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("rijndaelSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxgralSD.js", "?" + context.GetBuildNumber( 80183));
            context.AddJavascriptSource("gxcfg.js", "?" + context.GetBuildNumber( 80183));
         }
         context.CloseHtmlHeader();
         FormProcess = " onkeyup=\"gx.evt.onkeyup(event)\" onkeypress=\"gx.evt.onkeypress(event,true,false)\" onkeydown=\"gx.evt.onkeypress(null,true,false)\"";
         context.WriteHtmlText( "<body") ;
         context.WriteHtmlText( " class=\"Form\"") ;
         context.WriteHtmlText( "  style=\"-moz-opacity:0;opacity:0;") ;
         context.WriteHtmlText( "\""+FormProcess+">") ;
         context.skipLines(1);
         // The form posts back to the same page with the four values comma-separated in the query,
         // so INITWEB can read them again. For example, company 5, header 12 and document X give
         // enviocorreopdf_externos.aspx?5,<date>,12,X.
         context.WriteHtmlTextNl( "<form id=\"MAINFORM\" onsubmit=\"try{return gx.csv.validForm()}catch(e){return true;}\" name=\"MAINFORM\" method=\"post\" class=\"Form\" novalidate action=\""+formatLink("enviocorreopdf_externos.aspx")+"?"+UrlEncode(""+AV8EmpresaId)+","+UrlEncode(DateTimeUtil.FormatDateParm(AV10FEFechaAlta))+","+UrlEncode(""+AV9FECabId)+","+UrlEncode(StringUtil.RTrim(AV7eFacRUTEmisorDocNro))+"\">") ;
         // These hidden fields start empty; on POST, EVT9B2 reads _EventName, _EventGridId and
         // _EventRowId from them.
         GxWebStd.gx_hidden_field( context, "_EventName", "");
         GxWebStd.gx_hidden_field( context, "_EventGridId", "");
         GxWebStd.gx_hidden_field( context, "_EventRowId", "");
      }

      /// <summary>
      /// Writes the four inputs as hidden fields so STRUP9B0 can restore them on the next POST,
      /// then the focus, state and script blocks, and finally closes form, body and html.
      /// </summary>
      protected void RenderHtmlCloseForm9B2( )
      {
         // The separators and date format here match the CToN and CToD calls in STRUP9B0 that
         // parse these values back.
         GxWebStd.gx_hidden_field( context, "vEMPRESAID", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV8EmpresaId), 18, 0, ",", "")));
         GxWebStd.gx_hidden_field( context, "vFEFECHAALTA", context.localUtil.DToC( AV10FEFechaAlta, 0, "/"));
         GxWebStd.gx_hidden_field( context, "vFECABID", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV9FECabId), 15, 0, ",", "")));
         GxWebStd.gx_hidden_field( context, "vEFACRUTEMISORDOCNRO", StringUtil.RTrim( AV7eFacRUTEmisorDocNro));
         GxWebStd.gx_hidden_field( context, "GX_FocusControl", GX_FocusControl);
         SendAjaxEncryptionKey();
         SendComponentObjects();
         SendServerCommands();
         SendState();
         context.WriteHtmlTextNl( "</form>") ;
         include_jscripts( ) ;
         context.WriteHtmlTextNl( "</body>") ;
         context.WriteHtmlTextNl( "</html>") ;
      }

      /// <summary>
      /// Draws the form body at most once per request. wbLoad blocks a second draw and is cleared
      /// again by START9B2.
      /// </summary>
      protected void WB9B0( )
      {
         // On Ajax requests HTML output is suppressed; control values reach the client through the
         // ajax_rsp_assign_attri calls.
         if ( context.isAjaxRequest( ) )
         {
            disableOutput();
         }
         if ( ! wbLoad )
         {
            RenderHtmlHeaders( ) ;
            RenderHtmlOpenForm( ) ;
            context.WriteHtmlText( "<p>") ;
            /* Text block */
            ClassString = "TextBlock";
            StyleString = "";
            GxWebStd.gx_label_ctrl( context, lblTextblock1_Internalname, "Ingrese correo Electronico para enviar el PDF:", "", "", lblTextblock1_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_EnvioCorreoPDF_Externos.htm");
            context.WriteHtmlText( "&nbsp; ") ;
            TempTags = "  onfocus=\"gx.evt.onfocus(this, 5,'',false,'',0)\"";
            ClassString = "Attribute";
            StyleString = "";
            // The edit field shows AV13tomodif, which E119B2 prefills. Its internal name vTOMODIF
            // is the POST key STRUP9B0 reads back.
            GxWebStd.gx_single_line_edit( context, edtavTomodif_Internalname, StringUtil.RTrim( AV13tomodif), StringUtil.RTrim( context.localUtil.Format( AV13tomodif, "")), TempTags+" onchange=\"gx.evt.onchange(this)\" "+" onblur=\""+";gx.evt.onblur(5);\"", "", "", "", "", "", edtavTomodif_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 824, "px", 21, "px", 200, 0, 0, 0, 1, -1, -1, true, "", "left", "HLP_EnvioCorreoPDF_Externos.htm");
            context.WriteHtmlText( "</p>") ;
            context.WriteHtmlText( "<p>") ;
            ClassString = "ErrorViewer";
            StyleString = "color:#6495ED;";
            // Lists the messages in context.GX_msglist, such as the send error that E129B2 adds.
            GxWebStd.gx_msg_list( context, "", context.GX_msglist.DisplayMode, StyleString, ClassString, "", "false");
            context.WriteHtmlText( "</p>") ;
            context.WriteHtmlText( "<p>") ;
            TempTags = "  onfocus=\"gx.evt.onfocus(this, 11,'',false,'',0)\"";
            ClassString = "Button";
            StyleString = "";
            // The button raises the event text "EENTER.", which EVT9B2 decodes to ENTER and routes
            // to E129B2.
            GxWebStd.gx_button_ctrl( context, bttButton1_Internalname, "", "Confirmar", bttButton1_Jsonclick, 5, "Confirmar", "", StyleString, ClassString, 1, 1, "rounded", "EENTER."+""+StringUtil.Trim(""), TempTags, "", context.GetButtonType( ), "HLP_EnvioCorreoPDF_Externos.htm");
            context.WriteHtmlText( "</p>") ;
         }
         wbLoad = true;
      }

      /// <summary>
      /// Resets the render and event flags, clears wjLoc and nUserReturn so no stale redirect or
      /// return survives, then STRUP9B0 runs the start event and reloads posted values.
      /// </summary>
      protected void START9B2( )
      {
         wbLoad = false;
         wbEnd = 0;
         wbStart = 0;
         Form.Meta.addItem("generator", "GeneXus C# 10_2_5-80183", 0) ;
         Form.Meta.addItem("description", "EnvioCorreoPDF_Externos por periodo", 0) ;
         context.wjLoc = "" ;
         context.nUserReturn = 0;
         context.wbHandled = 0;
         wbErr = false;
         STRUP9B0( ) ;
      }

      /// <summary>
      /// START9B2 must run before EVT9B2 because the event handlers use the values STRUP9B0 reloads
      /// from the POST.
      /// </summary>
      protected void WS9B2( )
      {
         START9B2( ) ;
         EVT9B2( ) ;
      }

      protected void EVT9B2( )
      {
         // Events are dispatched only on a POST with no pending redirect, no user return and no
         // error; a GET just renders.
         if ( ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 ) && String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) && ! wbErr )
         {
            sEvt = cgiGet( "_EventName");
            EvtGridId = cgiGet( "_EventGridId");
            EvtRowId = cgiGet( "_EventRowId");
            if ( StringUtil.Len( sEvt) > 0 )
            {
               // Example trace: "EENTER." gives type "E" and rest "ENTER."; the trailing "." is
               // then removed, giving "ENTER". Text without a leading "E" or a trailing "."
               // matches no branch.
               sEvtType = StringUtil.Left( sEvt, 1);
               sEvt = StringUtil.Right( sEvt, (short)(StringUtil.Len( sEvt)-1));
               if ( StringUtil.StrCmp(sEvtType, "E") == 0 )
               {
                  sEvtType = StringUtil.Right( sEvt, 1);
                  if ( StringUtil.StrCmp(sEvtType, ".") == 0 )
                  {
                     sEvt = StringUtil.Left( sEvt, (short)(StringUtil.Len( sEvt)-1));
                     if ( StringUtil.StrCmp(sEvt, "RFR") == 0 )
                     {
                        context.wbHandled = 1;
                        dynload_actions( ) ;
                     }
                     else if ( StringUtil.StrCmp(sEvt, "START") == 0 )
                     {
                        context.wbHandled = 1;
                        dynload_actions( ) ;
                        // E119B2 runs again here and resets AV13tomodif to the stored address,
                        // replacing the value STRUP9B0 read from the POST.
                        E119B2 ();
                     }
                     else if ( StringUtil.StrCmp(sEvt, "ENTER") == 0 )
                     {
                        context.wbHandled = 1;
                        if ( ! wbErr )
                        {
                           Rfr0gs = false;
                           if ( ! Rfr0gs )
                           {
                              // E129B2 sends to AV13tomodif as read from the POST in STRUP9B0, so
                              // an address the user edited is the one used.
                              E129B2 ();
                           }
                           dynload_actions( ) ;
                        }
                     }
                     else if ( StringUtil.StrCmp(sEvt, "LOAD") == 0 )
                     {
                        context.wbHandled = 1;
                        dynload_actions( ) ;
                        E139B2 ();
                     }
                     else if ( StringUtil.StrCmp(sEvt, "LSCR") == 0 )
                     {
                        context.wbHandled = 1;
                        dynload_actions( ) ;
                        dynload_actions( ) ;
                     }
                  }
               }
               // wbHandled is set for any non-empty event name, whether or not a branch matched
               // it.
               context.wbHandled = 1;
            }
         }
      }

      /// <summary>
      /// Unless an event asked for a redirect, this sets Rfr0gs and refreshes, which draws the
      /// form. If there is still no redirect, it writes the closing hidden fields.
      /// </summary>
      protected void WE9B2( )
      {
         if ( ! GxWebStd.gx_redirect( context) )
         {
            Rfr0gs = true;
            Refresh( ) ;
            if ( ! GxWebStd.gx_redirect( context) )
            {
               RenderHtmlCloseForm9B2( ) ;
            }
         }
      }

      /// <summary>
      /// Runs once per instance, guarded by nDonePA. It makes sure a GX_SESSION_ID cookie exists,
      /// then decrypts it with the server key into GXKey.
      /// </summary>
      protected void PA9B2( )
      {
         if ( nDonePA == 0 )
         {
            if ( StringUtil.Len( StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) == 0 )
            {
               // A new cookie holds the encryption key encrypted with the server key; Decrypt64
               // with the same server key reverses it into GXKey.
               gxcookieaux = context.SetCookie( "GX_SESSION_ID", Crypto.Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", (DateTime)(DateTime.MinValue), "", 0);
            }
            GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
            if ( ! context.isAjaxRequest( ) )
            {
               // On full page loads, focus starts in the address field.
               GX_FocusControl = edtavTomodif_Internalname;
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
            }
            nDonePA = 1;
         }
      }

      protected void dynload_actions( )
      {
         /* End function dynload_actions */
      }

      protected void Refresh( )
      {
         RF9B2( ) ;
      }

      /// <summary>
      /// Runs the load event and draws the form only when no redirect and no user return are
      /// pending.
      /// </summary>
      protected void RF9B2( )
      {
         if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
         {
            E139B2 ();
            WB9B0( ) ;
         }
      }

      /// <summary>
      /// E119B2 runs first, then on POST the posted field and hidden values overwrite the fields.
      /// Reading the POST after the start event is what keeps the user's edited address instead of
      /// the one E119B2 loads.
      /// </summary>
      protected void STRUP9B0( )
      {
         /* Before Start, stand alone formulas. */
         AV21Pgmname = "EnvioCorreoPDF_Externos";
         context.Gx_err = 0;
         context.wbGlbDoneStart = 0;
         /* Execute Start event if defined. */
         E119B2 ();
         context.wbGlbDoneStart = 1;
         if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
         {
            /* Read saved values. */
            AV13tomodif = cgiGet( edtavTomodif_Internalname);
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13tomodif", AV13tomodif);
            // On POST the four inputs come from the hidden fields that RenderHtmlCloseForm9B2
            // wrote, not from the URL.
            AV8EmpresaId = (long)(context.localUtil.CToN( cgiGet( "vEMPRESAID"), ",", "."));
            AV10FEFechaAlta = context.localUtil.CToD( cgiGet( "vFEFECHAALTA"), 0);
            AV9FECabId = (long)(context.localUtil.CToN( cgiGet( "vFECABID"), ",", "."));
            AV7eFacRUTEmisorDocNro = cgiGet( "vEFACRUTEMISORDOCNRO");
            // GXKey is taken again from the session cookie so POST handling uses the same key that
            // PA9B2 derived.
            GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
         }
         else
         {
            dynload_actions( ) ;
         }
      }

      /// <summary>
      /// Runs only the start event, outside the normal request cycle.
      /// </summary>
      protected void GXStart( )
      {
         /* Execute user event: E119B2 */
         E119B2 ();
         if (returnInSub) return;
      }

      /// <summary>
      /// Clears AV12To, lets S112 look up the address for AV7eFacRUTEmisorDocNro, then copies the
      /// result into the field variable. When S112 finds no row, the field ends up empty.
      /// </summary>
      protected void E119B2( )
      {
         /* Start Routine */
         AV12To = "";
         S112 ();
         if (returnInSub) return;
         AV13tomodif = AV12To;
         context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13tomodif", AV13tomodif);
      }

      /// <summary>
      /// Runs the confirm event directly, outside EVT9B2.
      /// </summary>
      public void GXEnter( )
      {
         /* Execute user event: E129B2 */
         E129B2 ();
         if (returnInSub) return;
      }

      /// <summary>
      /// Reads the FECab row matching company id, date and header id; with no match, nothing is
      /// sent and no message is added. For the row, it builds the PDF path, calls
      /// rcomprobantecfeinternal, picks an optional attachment, builds the subject and calls
      /// enviarcorreodatosenparam.
      /// </summary>
      protected void E129B2( )
      {
         /* Enter Routine */
         /* Using cursor H009B2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV10FEFechaAlta, AV9FECabId});
         // Status 101 marks the end of data. The body ends with break, so at most one row is
         // handled even if several matched.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A3FECabId = H009B2_A3FECabId[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A3FECabId", StringUtil.LTrim( StringUtil.Str( (decimal)(A3FECabId), 15, 0)));
            A2FEFechaAlta = H009B2_A2FEFechaAlta[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A2FEFechaAlta", context.localUtil.Format(A2FEFechaAlta, "99/99/99"));
            A1EmpresaId = H009B2_A1EmpresaId[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
            A231FEHash = H009B2_A231FEHash[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A231FEHash", A231FEHash);
            // Each n flag receives getResults' wasNull result for the matching nullable column.
            n231FEHash = H009B2_n231FEHash[0];
            A236SobreEEId = H009B2_A236SobreEEId[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A236SobreEEId", StringUtil.LTrim( StringUtil.Str( (decimal)(A236SobreEEId), 10, 0)));
            n236SobreEEId = H009B2_n236SobreEEId[0];
            A7FEIDDocFchEmis = H009B2_A7FEIDDocFchEmis[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A7FEIDDocFchEmis", context.localUtil.Format(A7FEIDDocFchEmis, "99/99/99"));
            n7FEIDDocFchEmis = H009B2_n7FEIDDocFchEmis[0];
            A6FEIDDocNro = H009B2_A6FEIDDocNro[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A6FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)));
            n6FEIDDocNro = H009B2_n6FEIDDocNro[0];
            A5FEIDDocSerie = H009B2_A5FEIDDocSerie[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A5FEIDDocSerie", A5FEIDDocSerie);
            n5FEIDDocSerie = H009B2_n5FEIDDocSerie[0];
            A15FEEMIRznSoc = H009B2_A15FEEMIRznSoc[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A15FEEMIRznSoc", A15FEEMIRznSoc);
            n15FEEMIRznSoc = H009B2_n15FEEMIRznSoc[0];
            // Writes the document number to the debug file under this program's name.
            new prcdebugfile(context ).execute(  AV21Pgmname,  "rut: "+AV7eFacRUTEmisorDocNro) ;
            GXt_char1 = AV11nombrepdf;
            // GXt_char1 is scratch storage for the out argument; prcgetparm fills it with the
            // value stored under MAILCARPETAENVIOADJUNTOS.
            new prcgetparm(context ).execute(  "MAILCARPETAENVIOADJUNTOS", out  GXt_char1) ;
            // Path = trimmed parameter + "fact-" + header id + ".pdf". For example, "/out/" and
            // header 345 give "/out/fact-345.pdf". No separator is inserted, so the parameter must
            // end with one.
            AV11nombrepdf = StringUtil.Trim( GXt_char1)+"fact-"+StringUtil.Trim( StringUtil.Str( (decimal)(A3FECabId), 15, 0))+".pdf";
            new prcdebugfile(context ).execute(  AV21Pgmname,  "Nombre PDF: "+AV11nombrepdf) ;
            // The row keys, the PDF path and the hash go in by ref; the values that may have
            // changed are echoed to the client right after.
            new rcomprobantecfeinternal(context ).execute( ref  A1EmpresaId, ref  A2FEFechaAlta, ref  A3FECabId, ref  AV11nombrepdf, ref  A231FEHash) ;
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A2FEFechaAlta", context.localUtil.Format(A2FEFechaAlta, "99/99/99"));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A3FECabId", StringUtil.LTrim( StringUtil.Str( (decimal)(A3FECabId), 15, 0)));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A231FEHash", A231FEHash);
            // A non-zero SobreEEId yields an extra attachment from generosobreee_paraadjuntar;
            // zero leaves the attachment name empty.
            if ( A236SobreEEId != 0 )
            {
               new generosobreee_paraadjuntar(context ).execute(  A1EmpresaId,  A236SobreEEId, out  AV5archivoadjunto) ;
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
               context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A236SobreEEId", StringUtil.LTrim( StringUtil.Str( (decimal)(A236SobreEEId), 10, 0)));
            }
            else
            {
               AV5archivoadjunto = "";
            }
            // The subject joins the trimmed company name, the series, the number right-aligned to
            // 7 characters by Str, and the issue date from DToC format 2. For example, series "A"
            // and number 123 give "A     123".
            AV6asunto = "Envio de Factura electronica de la empresa :"+StringUtil.Trim( A15FEEMIRznSoc)+".    "+A5FEIDDocSerie+" "+StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)+" de fecha: "+context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/");
            AV14body = "";
            GXt_int2 = 0;
            // Arguments: company id, recipient AV13tomodif, PDF path, attachment, three empty
            // strings, subject and body by ref, a zero scratch short, and outputs AV17Error1 and
            // AV16errorMsg.
            new enviarcorreodatosenparam(context ).execute(  A1EmpresaId,  AV13tomodif,  AV11nombrepdf,  AV5archivoadjunto,  "",  "",  "", ref  AV6asunto, ref  AV14body, ref  GXt_int2, out  AV17Error1, out  AV16errorMsg) ;
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13tomodif", AV13tomodif);
            if ( AV17Error1 )
            {
               // The error text goes to the message list that the ErrorViewer block renders.
               GX_msglist.addItem(AV16errorMsg);
            }
            break;
         }
         // Closed after the loop, whether it ended by break or by reaching status 101.
         pr_default.close(0);
      }

      /// <summary>
      /// Reads eFacRUTEmisor by document number and copies the first mail found into AV12To. With
      /// no match, AV12To keeps the value the caller set, which E119B2 makes empty.
      /// </summary>
      protected void S112( )
      {
         /* Using cursor H009B3 */
         pr_default.execute(1, new Object[] {AV7eFacRUTEmisorDocNro});
         while ( (pr_default.getStatus(1) != 101) )
         {
            A264eFacRUTEmisorDocNro = H009B3_A264eFacRUTEmisorDocNro[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A264eFacRUTEmisorDocNro", A264eFacRUTEmisorDocNro);
            A267eFacRUTEmisorMail = H009B3_A267eFacRUTEmisorMail[0];
            context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A267eFacRUTEmisorMail", A267eFacRUTEmisorMail);
            AV12To = A267eFacRUTEmisorMail;
            new prcdebugfile(context ).execute(  AV21Pgmname,  "to: "+AV12To) ;
            break;
         }
         pr_default.close(1);
      }

      protected void nextLoad( )
      {
      }

      protected void E139B2( )
      {
         /* Load Routine */
      }

      /// <summary>
      /// Takes the four inputs from obj by position, in the same order as execute, after running
      /// createObjects and initialize. The date and document slots are cast directly, so they must
      /// already hold a DateTime and a string.
      /// </summary>
      public override void setparameters( Object[] obj )
      {
         createObjects();
         initialize();
         AV8EmpresaId = Convert.ToInt64(getParm(obj,0));
         context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8EmpresaId), 18, 0)));
         AV10FEFechaAlta = ((DateTime)getParm(obj,1));
         context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEFechaAlta", context.localUtil.Format(AV10FEFechaAlta, "99/99/99"));
         AV9FECabId = Convert.ToInt64(getParm(obj,2));
         context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV9FECabId", StringUtil.LTrim( StringUtil.Str( (decimal)(AV9FECabId), 15, 0)));
         AV7eFacRUTEmisorDocNro = ((string)getParm(obj,3));
         context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV7eFacRUTEmisorDocNro", AV7eFacRUTEmisorDocNro);
      }

      /// <summary>
      /// Renders this page inside another one. It swaps in a local message list, marks parameters
      /// as supplied (nGotPars 1), runs PA9B2, WS9B2 and WE9B2, then restores the caller's list.
      /// Output goes through the context, and the return value is an empty string.
      /// </summary>
      public override string getresponse( string sGXDynURL )
      {
         context.SetDefaultTheme("Classic");
         initialize_properties( ) ;
         BackMsgLst = context.GX_msglist;
         context.GX_msglist= LclMsgLst;
         sDynURL = sGXDynURL;
         nGotPars = 1;
         nGXWrapped = 1;
         context.SetWrapped(true);
         PA9B2( ) ;
         WS9B2( ) ;
         WE9B2( ) ;
         cleanup();
         context.SetWrapped(false);
         // Restores the caller's message list so messages from this render do not leak into it.
         context.GX_msglist= BackMsgLst;
         return "" ;
      }

      public  void responsestatic( string sGXDynURL )
      {
      }

      /// <summary>
      /// Adds the theme stylesheet, then each script in Form.Jscriptsrc. That list is indexed from
      /// 1, so idxLst runs from 1 up to Count inclusive.
      /// </summary>
      protected void define_styles( )
      {
         AddThemeStyleSheetFile("", context.GetTheme( )+".css", "?10113242");
         idxLst = 1;
         while ( idxLst <= Form.Jscriptsrc.Count )
         {
            context.AddJavascriptSource(StringUtil.RTrim( Form.Jscriptsrc.Item(idxLst)), "?2023111719273024");
            idxLst = (int)(idxLst+1);
         }
      }

      /// <summary>
      /// Scripts included just before the closing body tag, after the form fields exist.
      /// </summary>
      protected void include_jscripts( )
      {
         context.AddJavascriptSource("messages.spa.js", "?"+context.GetBuildNumber( 80183));
         context.AddJavascriptSource("gxdec.js", "?"+context.GetBuildNumber( 80183));
         context.AddJavascriptSource("enviocorreopdf_externos.js", "?2023111719273024");
      }

      /// <summary>
      /// These internal names become the HTML ids. vTOMODIF is also the POST key STRUP9B0 reads, so
      /// renaming it breaks the round trip.
      /// </summary>
      protected void init_default_properties( )
      {
         lblTextblock1_Internalname = "TEXTBLOCK1";
         edtavTomodif_Internalname = "vTOMODIF";
         bttButton1_Internalname = "BUTTON1";
         Form.Internalname = "FORM";
      }

      protected void initialize_properties( )
      {
         init_default_properties( ) ;
         edtavTomodif_Jsonclick = "";
         context.GX_msglist.DisplayMode = 1;
      }

      /// <summary>
      /// Flushes buffered output. Connections close only when IsMain is true, that is, when this
      /// instance created its own context.
      /// </summary>
      public void cleanup( )
      {
         base.flushBuffer();
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets strings and allocates one-element buffers. The DataStoreProvider receives the
      /// buffers in the exact order getResults fills buf[0..14] for cursor 0 and buf[0..1] for
      /// cursor 1, so reordering either side mixes up columns.
      /// </summary>
      public override void initialize( )
      {
         wcpOAV10FEFechaAlta = DateTime.MinValue;
         wcpOAV7eFacRUTEmisorDocNro = "";
         gxfirstwebparm = "";
         gxfirstwebparm_bkp = "";
         AV21Pgmname = "";
         sDynURL = "";
         FormProcess = "";
         GX_FocusControl = "";
         sPrefix = "";
         ClassString = "";
         StyleString = "";
         lblTextblock1_Jsonclick = "";
         TempTags = "";
         AV13tomodif = "";
         bttButton1_Jsonclick = "";
         Form = new GXWebForm();
         sEvt = "";
         EvtGridId = "";
         EvtRowId = "";
         sEvtType = "";
         GXKey = "";
         AV12To = "";
         scmdbuf = "";
         H009B2_A3FECabId = new long[1] ;
         H009B2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         H009B2_A1EmpresaId = new long[1] ;
         H009B2_A231FEHash = new string[] {""} ;
         H009B2_n231FEHash = new bool[] {false} ;
         H009B2_A236SobreEEId = new long[1] ;
         H009B2_n236SobreEEId = new bool[] {false} ;
         H009B2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         H009B2_n7FEIDDocFchEmis = new bool[] {false} ;
         H009B2_A6FEIDDocNro = new int[1] ;
         H009B2_n6FEIDDocNro = new bool[] {false} ;
         H009B2_A5FEIDDocSerie = new string[] {""} ;
         H009B2_n5FEIDDocSerie = new bool[] {false} ;
         H009B2_A15FEEMIRznSoc = new string[] {""} ;
         H009B2_n15FEEMIRznSoc = new bool[] {false} ;
         A2FEFechaAlta = DateTime.MinValue;
         A231FEHash = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A5FEIDDocSerie = "";
         A15FEEMIRznSoc = "";
         AV11nombrepdf = "";
         GXt_char1 = "";
         AV5archivoadjunto = "";
         AV6asunto = "";
         AV14body = "";
         AV16errorMsg = "";
         H009B3_A264eFacRUTEmisorDocNro = new string[] {""} ;
         H009B3_A267eFacRUTEmisorMail = new string[] {""} ;
         A264eFacRUTEmisorDocNro = "";
         A267eFacRUTEmisorMail = "";
         BackMsgLst = new msglist();
         LclMsgLst = new msglist();
         pr_default = new DataStoreProvider(context, new
         enviocorreopdf_externos__default(),
            new Object[][] {
                new Object[] {
               H009B2_A3FECabId, H009B2_A2FEFechaAlta, H009B2_A1EmpresaId, H009B2_A231FEHash, H009B2_n231FEHash, H009B2_A236SobreEEId, H009B2_n236SobreEEId, H009B2_A7FEIDDocFchEmis, H009B2_n7FEIDDocFchEmis, H009B2_A6FEIDDocNro,
               H009B2_n6FEIDDocNro, H009B2_A5FEIDDocSerie, H009B2_n5FEIDDocSerie, H009B2_A15FEEMIRznSoc, H009B2_n15FEEMIRznSoc
               }
               , new Object[] {
               H009B3_A264eFacRUTEmisorDocNro, H009B3_A267eFacRUTEmisorMail
               }
            }
         );
         AV21Pgmname = "EnvioCorreoPDF_Externos";
         /* GeneXus formulas. */
         AV21Pgmname = "EnvioCorreoPDF_Externos";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Set to 1 by getresponse so INITWEB skips reading URL parameters.
      /// </summary>
      private short nGotPars ;
      private short GxWebError ;
      private short initialized ;
      private short wbEnd ;
      private short wbStart ;
      /// <summary>
      /// Guards PA9B2 so the cookie and focus setup runs once per instance.
      /// </summary>
      private short nDonePA ;
      private short gxcookieaux ;
      private short GXt_int2 ;
      private short nGXWrapped ;
      private int A6FEIDDocNro ;
      private int idxLst ;
      private long AV8EmpresaId ;
      private long AV9FECabId ;
      private long wcpOAV8EmpresaId ;
      private long wcpOAV9FECabId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A236SobreEEId ;
      private string AV7eFacRUTEmisorDocNro ;
      private string wcpOAV7eFacRUTEmisorDocNro ;
      private string gxfirstwebparm ;
      private string gxfirstwebparm_bkp ;
      private string AV21Pgmname ;
      private string sDynURL ;
      private string FormProcess ;
      private string GX_FocusControl ;
      private string sPrefix ;
      private string ClassString ;
      private string StyleString ;
      private string lblTextblock1_Internalname ;
      private string lblTextblock1_Jsonclick ;
      private string TempTags ;
      private string edtavTomodif_Internalname ;
      private string edtavTomodif_Jsonclick ;
      private string bttButton1_Internalname ;
      private string bttButton1_Jsonclick ;
      private string sEvt ;
      private string EvtGridId ;
      private string EvtRowId ;
      private string sEvtType ;
      private string GXKey ;
      private string scmdbuf ;
      private string GXt_char1 ;
      private string A264eFacRUTEmisorDocNro ;
      private DateTime AV10FEFechaAlta ;
      private DateTime wcpOAV10FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A7FEIDDocFchEmis ;
      private bool entryPointCalled ;
      /// <summary>
      /// True once WB9B0 has drawn the form in this request; START9B2 clears it.
      /// </summary>
      private bool wbLoad ;
      private bool Rfr0gs ;
      private bool wbErr ;
      private bool returnInSub ;
      private bool n231FEHash ;
      private bool n236SobreEEId ;
      private bool n7FEIDDocFchEmis ;
      private bool n6FEIDDocNro ;
      private bool n5FEIDDocSerie ;
      private bool n15FEEMIRznSoc ;
      private bool AV17Error1 ;
      private string AV13tomodif ;
      private string AV12To ;
      private string A231FEHash ;
      private string A5FEIDDocSerie ;
      private string A15FEEMIRznSoc ;
      private string AV11nombrepdf ;
      private string AV5archivoadjunto ;
      private string AV6asunto ;
      private string AV14body ;
      private string AV16errorMsg ;
      private string A267eFacRUTEmisorMail ;
      private GXWebForm Form ;
      private IGxDataStore dsCouldAPP ;
      private IGxDataStore dsDefault ;
      private long aP0_EmpresaId ;
      private DateTime aP1_FEFechaAlta ;
      private long aP2_FECabId ;
      private string aP3_eFacRUTEmisorDocNro ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers reused per row: getResults writes element 0 and E129B2 or S112 read
      /// it.
      /// </summary>
      private long[] H009B2_A3FECabId ;
      private DateTime[] H009B2_A2FEFechaAlta ;
      private long[] H009B2_A1EmpresaId ;
      private string[] H009B2_A231FEHash ;
      private bool[] H009B2_n231FEHash ;
      private long[] H009B2_A236SobreEEId ;
      private bool[] H009B2_n236SobreEEId ;
      private DateTime[] H009B2_A7FEIDDocFchEmis ;
      private bool[] H009B2_n7FEIDDocFchEmis ;
      private int[] H009B2_A6FEIDDocNro ;
      private bool[] H009B2_n6FEIDDocNro ;
      private string[] H009B2_A5FEIDDocSerie ;
      private bool[] H009B2_n5FEIDDocSerie ;
      private string[] H009B2_A15FEEMIRznSoc ;
      private bool[] H009B2_n15FEEMIRznSoc ;
      private string[] H009B3_A264eFacRUTEmisorDocNro ;
      private string[] H009B3_A267eFacRUTEmisorMail ;
      /// <summary>
      /// BackMsgLst holds the caller's message list while getresponse renders with LclMsgLst.
      /// </summary>
      private msglist BackMsgLst ;
      private msglist LclMsgLst ;
   }

   /// <summary>
   /// Supplies the two cursors: 0 reads the FECab row for E129B2, 1 reads the eFacRUTEmisor mail
   /// for S112.
   /// </summary>
   public class enviocorreopdf_externos__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
       };
    }

    /// <summary>
    /// Built once and shared by all instances; the null check in cursorDefinitions keeps later
    /// calls from rebuilding it.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmH009B2;
          // Bound in order company id, date, header id; setParameters must pass the values in the
          // same order.
          prmH009B2 = new Object[] {
          new Object[] {"@AV8EmpresaId",System.Data.SqlDbType.Decimal,18,0} ,
          new Object[] {"@AV10FEFechaAlta",System.Data.SqlDbType.DateTime,8,0} ,
          new Object[] {"@AV9FECabId",System.Data.SqlDbType.Decimal,15,0}
          };
          Object[] prmH009B3;
          prmH009B3 = new Object[] {
          new Object[] {"@AV7eFacRUTEmisorDocNro",System.Data.SqlDbType.VarChar,20,0}
          };
          // Array positions 0 and 1 are the cursor numbers used in pr_default.execute and in the
          // switch cases below. WITH (NOLOCK) reads without taking shared locks, so uncommitted
          // rows may be returned.
          def= new CursorDef[] {
              new CursorDef("H009B2", "SELECT [FECabId], [FEFechaAlta], [EmpresaId], [FEHash], [SobreEEId], [FEIDDocFchEmis], [FEIDDocNro], [FEIDDocSerie], [FEEMIRznSoc] FROM [FECab] WITH (NOLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [FEFechaAlta] = @AV10FEFechaAlta and [FECabId] = @AV9FECabId ORDER BY [EmpresaId], [FEFechaAlta], [FECabId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH009B2,1, 0 ,false,true )
             ,new CursorDef("H009B3", "SELECT [eFacRUTEmisorDocNro], [eFacRUTEmisorMail] FROM [eFacRUTEmisor] WITH (NOLOCK) WHERE [eFacRUTEmisorDocNro] = @AV7eFacRUTEmisorDocNro ORDER BY [eFacRUTEmisorDocNro] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH009B3,1, 0 ,false,true )
          };
       }
    }

    /// <summary>
    /// Columns are read by 1-based position in SELECT order. Each nullable column is followed by
    /// its wasNull flag, so nine columns fill fifteen buffer slots.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((string[]) buf[3])[0] = rslt.getVarchar(4);
                ((bool[]) buf[4])[0] = rslt.wasNull(4);
                ((long[]) buf[5])[0] = rslt.getLong(5);
                ((bool[]) buf[6])[0] = rslt.wasNull(5);
                ((DateTime[]) buf[7])[0] = rslt.getGXDate(6);
                ((bool[]) buf[8])[0] = rslt.wasNull(6);
                ((int[]) buf[9])[0] = rslt.getInt(7);
                ((bool[]) buf[10])[0] = rslt.wasNull(7);
                ((string[]) buf[11])[0] = rslt.getVarchar(8);
                ((bool[]) buf[12])[0] = rslt.wasNull(8);
                ((string[]) buf[13])[0] = rslt.getVarchar(9);
                ((bool[]) buf[14])[0] = rslt.wasNull(9);
                return;
             case 1 :
                ((string[]) buf[0])[0] = rslt.getVarchar(1);
                ((string[]) buf[1])[0] = rslt.getVarchar(2);
                return;
       }
    }

    /// <summary>
    /// The casts must match the types callers place in the Object[]: long, DateTime and long for
    /// cursor 0, and a string for cursor 1.
    /// </summary>
    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       switch ( cursor )
       {
             case 0 :
                stmt.SetParameter(1, (long)parms[0]);
                stmt.SetParameter(2, (DateTime)parms[1]);
                stmt.SetParameter(3, (long)parms[2]);
                return;
             case 1 :
                stmt.SetParameter(1, (string)parms[0]);
                return;
       }
    }

 }

}
