// Stand-in for the GeneXus .NET runtime's web side: the handler that ASP.NET calls, the HTML writers
// (GxWebStd) and the session cookie's encryption. Members that serve only GeneXus's ajax client stay plain.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using GeneXus.Application;

namespace GeneXus.Http
{
   public abstract class GXHttpHandler : IHttpHandler
   {
      protected IGxContext context;
      protected bool IsMain, isStatic;
      HttpContext httpContext = HttpContext.Current;
      string[] parms;
      int nextPar;

      public bool IsReusable { get { return false; } }

      public void ProcessRequest( HttpContext httpContext )
      {
         this.httpContext = httpContext;
         webExecute();
      }

      protected abstract void createObjects( );
      public abstract void webExecute( );
      public abstract void initialize( );
      public abstract void setparameters( Object[] obj );
      public abstract string getresponse( string sGXDynURL );

      protected msglist GX_msglist { get { return context.GX_msglist; } }

      /* The parameters of "page.aspx?a,b,c", one a call. */
      protected string GetNextPar( )
      {
         if ( parms == null )
            parms = httpContext == null ? new string[0] : httpContext.Request.Url.Query.TrimStart('?').Split(',');
         return nextPar < parms.Length ? HttpUtility.UrlDecode(parms[nextPar++]) : "";
      }

      protected string cgiGet( string name ) { return httpContext?.Request.Form[name] ?? ""; }
      protected object getParm( Object[] obj, int index ) { return obj[index]; }
      protected string formatLink( string link ) { return link; }
      protected string UrlEncode( string s ) { return HttpUtility.UrlEncode(s); }
      /// <summary>
      /// Does nothing here; in GeneXus it sends the buffered page output to the response.
      /// </summary>
      protected void flushBuffer( ) { }
      protected void AddThemeStyleSheetFile( string kind, string file, string query ) { } // no theme files here
      /// <summary>
      /// Returns the parameter as received; the GeneXus handler decrypts ajax parameters with the
      /// ajax key.
      /// </summary>
      protected string DecryptAjaxCall( string parm ) { return parm; }
      /// <summary>
      /// Always true here whatever the argument; in GeneXus this check can fail and reject the
      /// call.
      /// </summary>
      protected bool IsValidAjaxCall( bool insideAjaxCall ) { return true; }
      protected void setAjaxCallMode( ) { }
      protected void setAjaxEventMode( ) { }
      /// <summary>
      /// Always false here, so generated code never takes its ajax-call branch.
      /// </summary>
      protected bool isAjaxCallMode( ) { return false; }
      protected void dyncall( string method ) { }
      protected void AjaxCallEventStd( ) { }
      protected void enableOutput( ) { }
      protected void disableOutput( ) { }
      protected void SendAjaxEncryptionKey( ) { }
      protected void SendComponentObjects( ) { }
      protected void SendServerCommands( ) { }
      protected void SendState( ) { }
   }

   public class HttpAjaxContext
   {
      public void ajax_rsp_assign_attri( string cmpContext, bool isMasterPage, string name, string value ) { }
   }

   public class GxHttpResponse
   {
      /// <summary>
      /// The header is discarded here; GeneXus's response object adds it to the HTTP response.
      /// </summary>
      public void AppendHeader( string name, string value ) { }
      /// <summary>
      /// The string is discarded here; GeneXus's response object writes it to the HTTP response.
      /// </summary>
      public void AddString( string s ) { }
   }

   public class GXMeta : Dictionary<string, string>
   {
      public void addItem( string name, string content, int type ) { this[name] = content; }
   }

   public class GxStringCollection : List<string>
   {
      public string Item( int index ) { return this[index - 1]; }
   }

   public class GXWebForm
   {
      public GXMeta Meta = new GXMeta(), Metaequiv = new GXMeta();
      public GxStringCollection Jscriptsrc = new GxStringCollection();
      public string Internalname = "";
   }

   public static class GxWebStd
   {
      static string attr( string s ) { return HttpUtility.HtmlAttributeEncode(s); }

      public static void gx_html_headers( IGxContext context, int type, string a, string b, GXMeta meta, GXMeta metaequiv )
      {
         context.WriteHtmlTextNl("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">");
         foreach ( var m in meta )
            context.WriteHtmlTextNl("<meta name=\"" + attr(m.Key) + "\" content=\"" + attr(m.Value) + "\">");
         foreach ( var m in metaequiv )
            context.WriteHtmlTextNl("<meta http-equiv=\"" + attr(m.Key) + "\" content=\"" + attr(m.Value) + "\">");
      }

      public static void gx_hidden_field( IGxContext context, string name, string value )
      {
         context.WriteHtmlTextNl("<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\" value=\"" + attr(value) + "\"/>");
      }

      public static void gx_label_ctrl( IGxContext context, string name, string caption, string link, string target, string jsonclick,
         string events, string style, string cls, int jscode, string tooltip, int visible, int enabled, int format, string helpId )
      {
         context.WriteHtmlText("<span id=\"" + name + "\" class=\"" + cls + "\" style=\"" + style + "\">" + HttpUtility.HtmlEncode(caption) + "</span>");
      }

      public static void gx_single_line_edit( IGxContext context, string name, string value, string formattedValue, string tags,
         string eventName, string link, string target, string tooltip, string placeholder, string jsonclick, int jscode,
         string cls, string style, string roClass, int visible, int enabled, int rtEnabled, string type, string step,
         int width, string widthUnit, int height, string heightUnit, int length, int isPassword, int format, int parentId,
         int hasTheme, int autoComplete, int autoCorrection, bool sendHidden, string domain, string align, string helpId )
      {
         context.WriteHtmlText("<input type=\"" + type + "\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + attr(formattedValue)
            + "\" size=\"" + length + "\" maxlength=\"" + length + "\" class=\"" + cls + "\" style=\"width:" + width + widthUnit + ";" + style + "\"" + tags + "/>");
      }

      public static void gx_msg_list( IGxContext context, string name, int displayMode, string style, string cls, string a, string b )
      {
         context.WriteHtmlText("<div id=\"gxErrorViewer\" class=\"" + cls + "\" style=\"" + style + "\">");
         foreach ( string item in context.GX_msglist )
            context.WriteHtmlText("<div>" + HttpUtility.HtmlEncode(item) + "</div>");
         context.WriteHtmlText("</div>");
      }

      public static void gx_button_ctrl( IGxContext context, string name, string a, string caption, string jsonclick, int jscode,
         string tooltip, string b, string style, string cls, int visible, int enabled, string shape, string eventName,
         string tags, string c, string buttonType, string helpId )
      {
         context.WriteHtmlText("<input type=\"" + buttonType + "\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + attr(caption)
            + "\" title=\"" + attr(tooltip) + "\" class=\"" + cls + "\" data-gx-evt=\"" + attr(eventName) + "\"" + tags + "/>");
      }

      public static bool gx_redirect( IGxContext context ) { return ! String.IsNullOrEmpty(context.wjLoc); }
   }
}

namespace GeneXus.Encryption
{
   /* AES from the framework; keys are 32 hex digits. The server key lives as long as the process. */
   public static class Crypto
   {
      static readonly string serverKey = GetEncryptionKey();

      public static string GetEncryptionKey( )
      {
         byte[] key = new byte[16];
         using ( var rng = RandomNumberGenerator.Create() )
            rng.GetBytes(key);
         return BitConverter.ToString(key).Replace("-", "");
      }

      public static string GetServerKey( ) { return serverKey; }

      static ICryptoTransform transform( string key, bool encrypt )
      {
         Aes aes = Aes.Create();
         aes.Key = new byte[16];
         for ( int i = 0; i < 16; i++ )
            aes.Key[i] = Convert.ToByte(key.Substring(2 * i, 2), 16);
         aes.IV = new byte[16];
         return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
      }

      public static string Encrypt64( string value, string key )
      {
         byte[] plain = Encoding.UTF8.GetBytes(value);
         return Convert.ToBase64String(transform(key, true).TransformFinalBlock(plain, 0, plain.Length));
      }

      /* A value that doesn't decrypt with the key gives "". */
      public static string Decrypt64( string value, string key )
      {
         try
         {
            byte[] cipher = Convert.FromBase64String(value);
            return Encoding.UTF8.GetString(transform(key, false).TransformFinalBlock(cipher, 0, cipher.Length));
         }
         catch ( Exception )
         {
            return "";
         }
      }
   }
}
