/*
 * Drives enviocorreopdf_externos.aspx over HTTP on the host that the shared Servers fixture points
 * at, then checks both the rendered HTML and the mail that reaches the fixture's maildir. Each
 * request names the page by a query of four comma-separated values: 901, the date 20260307, a
 * FECab id and the RUT 219999990019, which match the rows Servers inserts. Confirmar posts the
 * page's form as its ENTER event. Each test uses its own recipient address, so counts taken
 * through Received are not mixed up with mail sent by other tests.
 */
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

/* Through enviocorreopdf_externos.aspx as ASP.NET serves it. */
[Collection("servers")]
public class PageTests
{
   readonly Servers servers;

   public PageTests( Servers servers ) { this.servers = servers; }

   /// <summary>
   /// Page(71) gives "...enviocorreopdf_externos.aspx?901,20260307,71,219999990019", which matches
   /// FECab row (901, '2026-03-07', 71) and the eFacRUTEmisor row for that RUT.
   /// </summary>
   string Page( int feCabId ) { return servers.Url + "?901,20260307," + feCabId + ",219999990019"; }

   /// <summary>
   /// Posts, as form-urlencoded, the fields the page would send back: "_EventName" EENTER. picks
   /// the confirm event, and vTOMODIF carries the typed address. feCabId defaults to 71, the row
   /// whose envelope is 5.
   /// </summary>
   string Confirmar( string to, int feCabId = 71 )
   {
      var form = new NameValueCollection { { "_EventName", "EENTER." }, { "vTOMODIF", to }, { "vEMPRESAID", "901" },
         { "vFEFECHAALTA", "07/03/2026" }, { "vFECABID", "" + feCabId }, { "vEFACRUTEMISORDOCNRO", "219999990019" } };
      return Encoding.UTF8.GetString(new WebClient().UploadValues(Page(feCabId), form));
   }

   [Fact]
   public void Open_FillsTheFieldWithTheRutsMail( )
   {
      // A plain GET should prefill the address field with the mail that Servers stored for RUT
      // 219999990019.
      string html = new WebClient().DownloadString(Page(71));
      Assert.Contains("Ingrese correo Electronico para enviar el PDF:", html);
      Assert.Contains("name=\"vTOMODIF\" value=\"registrado@test.example\"", html);
   }

   [Fact]
   public void Confirmar_MailsThePdfAndTheEnvelopeWhenItHasOneToTheTypedAddress( )
   {
      string html = Confirmar("tipeado@test.example");
      // An empty gxErrorViewer div means the page showed no error message.
      Assert.Contains("<div id=\"gxErrorViewer\" class=\"ErrorViewer\" style=\"color:#6495ED;\"></div>", html);
      var mail = Assert.Single(servers.Received("tipeado@test.example"));
      // The subject is built from FECab row 71: the emitter name, series A, number 1234 and the
      // date 2026-03-06 shown as 06/03/2026. Only its start is checked.
      Assert.StartsWith("Envio de Factura electronica de la empresa :Emisora Uruguaya SA.    A    1234 de fecha: 06/03/2026", mail.Subject);
      Assert.Equal(new[] { "fact-71.pdf", "sobre-5.xml" }, mail.Attachments.Select(a => a.ContentDisposition.FileName));
      string pdf = Path.Combine(servers.Folder, "recibido.pdf");
      // Writes the decoded first attachment to disk so that pdftotext, found on PATH, can read it.
      // The "-" argument sends the extracted text to standard output.
      using ( var file = File.Create(pdf) )
         ((MimeKit.MimePart)mail.Attachments.First()).Content.DecodeTo(file);
      var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", pdf + " -") { UseShellExecute = false, RedirectStandardOutput = true });
      Assert.Contains("Emisora Uruguaya SA", pdftotext.StandardOutput.ReadToEnd());
      // The XML attachment should carry the SobreEE row stored for envelope 5.
      Assert.Contains("sobre 5", ((MimeKit.TextPart)mail.Attachments.Last()).Text);

      // Row 72 has 0 as its envelope and no SobreEE row, so only its PDF is expected.
      Confirmar("sinsobre@test.example", 72);
      Assert.Equal(new[] { "fact-72.pdf" }, Assert.Single(servers.Received("sinsobre@test.example")).Attachments.Select(a => a.ContentDisposition.FileName));
   }

   [Fact]
   public void Confirmar_ShowsTheSendErrorForAnEmptyOrInvalidAddress( )
   {
      // Counts every message beforehand, because the maildir keeps mail from the other tests. The
      // two failed confirms below must not add to this count.
      int before = servers.Received(null).Length;
      string html = Confirmar("");
      // For an empty address, any non-empty message inside the viewer is accepted; its wording is
      // not pinned.
      Assert.Matches("<div id=\"gxErrorViewer\"[^>]*><div>[^<]+</div></div>", html);
      Assert.Contains("<div>Destinatario no valido</div>", Confirmar("cliente@empresa"));
      Assert.Equal(before, servers.Received(null).Length);
   }
}
