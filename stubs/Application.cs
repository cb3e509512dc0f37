// Stand-in for the GeneXus .NET runtime (GeneXus.Classes), which no registry serves:
// the context that the generated objects share, and the namespaces they name without using a type of them.
using System;
using System.Collections.Generic;
using System.Web;
using GeneXus.Data;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.XML { }
namespace GeneXus.Http.Client { }
namespace GeneXus.Http.Server { }
namespace GeneXus.Web.Security { }
namespace GeneXus.Data.ADO { }
namespace GeneXus.Data.NTier.ADO { }

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      string wjLoc { get; set; }
      int nUserReturn { get; set; }
      int wbHandled { get; set; }
      int wbGlbDoneStart { get; set; }
      msglist GX_msglist { get; set; }
      LocalUtil localUtil { get; }
      HttpAjaxContext httpAjaxContext { get; }
      GxHttpResponse GX_webresponse { get; }
      void SetDefaultTheme( string theme );
      string GetTheme( );
      IGxDataStore GetDataStore( string name );
      void CloseConnections( );
      void SetSubmitInitialConfig( IGxContext context );
      string GetPhysicalPath( );
      string GetRequestMethod( );
      string GetCookie( string name );
      short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure );
      string GetBuildNumber( int build );
      string GetButtonType( );
      bool isAjaxRequest( );
      bool isSmartDevice( );
      void SetWrapped( bool wrapped );
      string getJSONResponse( );
      void Redirect( string url );
      void DispatchAjaxCommands( );
      void WriteHtmlText( string text );
      void WriteHtmlTextNl( string text );
      void SendWebValue( string text );
      void skipLines( int lines );
      void AddJavascriptSource( string file, string query );
      void CloseHtmlHeader( );
   }

   /* With no HTTP request (a console program, a test) it writes no output. */
   public class GxContext : IGxContext
   {
      readonly HttpContext http = HttpContext.Current;
      internal readonly Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();
      string theme = "";

      public short Gx_err { get; set; }
      public string wjLoc { get; set; } = "";
      public int nUserReturn { get; set; }
      public int wbHandled { get; set; }
      public int wbGlbDoneStart { get; set; }
      public msglist GX_msglist { get; set; } = new msglist();
      public LocalUtil localUtil { get; } = new LocalUtil();
      public HttpAjaxContext httpAjaxContext { get; } = new HttpAjaxContext();
      public GxHttpResponse GX_webresponse { get; } = new GxHttpResponse();
      public void SetDefaultTheme( string theme ) { this.theme = theme; }
      public string GetTheme( ) { return theme; }

      public IGxDataStore GetDataStore( string name )
      {
         IGxDataStore ds;
         dataStores.TryGetValue(name, out ds);
         return ds;
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in dataStores.Values )
            ds.Close();
      }

      public void SetSubmitInitialConfig( IGxContext context ) { }
      public string GetPhysicalPath( ) { return AppDomain.CurrentDomain.BaseDirectory; }
      public string GetRequestMethod( ) { return http == null ? "" : http.Request.HttpMethod; }

      public string GetCookie( string name )
      {
         HttpCookie cookie = http?.Request.Cookies[name];
         return cookie == null ? "" : cookie.Value;
      }

      public short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure )
      {
         // Only the name and value reach the cookie: path, expires, domain and secure are ignored
         // and 0 is always returned. The runtime's SetCookie applies those arguments to the
         // cookie.
         http?.Response.Cookies.Add(new HttpCookie(name, value));
         return 0;
      }

      public string GetBuildNumber( int build ) { return build.ToString(); }
      public string GetButtonType( ) { return "button"; }
      /// <summary>
      /// Always false in this stub, so no request takes the Ajax path. The runtime's version
      /// decides this from the incoming request.
      /// </summary>
      public bool isAjaxRequest( ) { return false; }
      public bool isSmartDevice( ) { return false; }
      public void SetWrapped( bool wrapped ) { }
      public string getJSONResponse( ) { return ""; }
      public void Redirect( string url ) { http?.Response.Redirect(url, false); }
      public void DispatchAjaxCommands( ) { }
      public void WriteHtmlText( string text ) { http?.Response.Write(text); }
      public void WriteHtmlTextNl( string text ) { WriteHtmlText(text + "\n"); }
      public void SendWebValue( string text ) { WriteHtmlText(HttpUtility.HtmlEncode(text)); }
      public void skipLines( int lines ) { WriteHtmlText(new string('\n', lines)); }

      public void AddJavascriptSource( string file, string query )
      {
         WriteHtmlTextNl("<script type=\"text/javascript\" src=\"" + file + query + "\"></script>");
      }

      public void CloseHtmlHeader( ) { WriteHtmlTextNl("</head>"); }
   }

   public class msglist : List<string>
   {
      public int DisplayMode;
      public void addItem( string text ) { Add(text); }
   }
}

namespace GeneXus.Procedure
{
   using GeneXus.Application;
   using GeneXus.Printer;

   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;
      GxReportBuilderPdf printer;

      public abstract void initialize( );

      /* The runtime's ends a main program here; this one leaves the process running (a test, the web host). */
      protected void exitApplication( ) { }

      protected GxReportBuilderPdf getPrinter( )
      {
         return printer ?? (printer = new GxReportBuilderPdf());
      }
   }
}
