/*
 * Calls two generated procedures in-process: the one that turns a date into a yyyyMMdd digit
 * string, and enviarcorreodatosenparam, which mails through the fixture's local SMTP server. The
 * mail tests choose the sender settings by company id, 901 or 902, which match the Empresa rows
 * that Servers writes, and they read what was delivered back through Servers.Received.
 */
using System;
using System.IO;
using System.Linq;
using GeneXus.Programs;
using Xunit;

[Collection("servers")]
public class ProcedureTests
{
   readonly Servers servers;

   public ProcedureTests( Servers servers ) { this.servers = servers; }

   [Fact]
   public void FechaDateAStringNum_PadsMonthAndDayToTwoDigits( )
   {
      string s;
      // 7 March 2026 must come out as "20260307", with month and day padded to two digits. The
      // second case checks that two-digit values pass through unchanged.
      new prcconvertirfechadateastringnum().execute(new DateTime(2026, 3, 7), out s);
      Assert.Equal("20260307", s);
      new prcconvertirfechadateastringnum().execute(new DateTime(2026, 11, 25), out s);
      Assert.Equal("20261125", s);
   }

   /// <summary>
   /// Wraps the procedure's long signature. adjuntos[0] and adjuntos[1] are the two attachment
   /// paths, and the empty strings are passed as they stand. The error flag is returned and the
   /// message comes back through errorMsg.
   /// </summary>
   bool Enviar( long empresaId, string to, string subject, string body, string[] adjuntos, out string errorMsg )
   {
      bool error;
      short mailqueEnvia = 0;
      new enviarcorreodatosenparam().execute(empresaId, to, adjuntos[0], adjuntos[1], "", "", "", ref subject, ref body, ref mailqueEnvia, out error, out errorMsg);
      return error;
   }

   [Fact]
   public void EnviarCorreo_DeliversHtmlAndAttachmentsToTheCleanedAddress( )
   {
      string pdf = Path.Combine(servers.Folder, "factura.pdf"), xml = Path.Combine(servers.Folder, "sobre.xml");
      File.WriteAllText(pdf, "%PDF-1.4");
      File.WriteAllText(xml, "<sobre/>");
      string errorMsg;
      // The address has a zero-width space before it and a tab after it. Delivery is expected at
      // the bare address.
      bool error = Enviar(901, "\u200Bcliente@test.example\t", "Factura A 1234", "<p>Adjuntamos su <b>factura</b></p>", new[] { pdf, xml }, out errorMsg);
      Assert.False(error, errorMsg);
      var mail = Assert.Single(servers.Received("cliente@test.example"));
      Assert.Equal("Factura A 1234", mail.Subject);
      Assert.Equal("ventas@test.example", mail.From.Mailboxes.Single().Address);
      Assert.Contains("<p>Adjuntamos su <b>factura</b></p>", mail.HtmlBody);
      // Only the file names are compared, since the attachments were given as full paths in
      // Folder.
      Assert.Equal(new[] { "factura.pdf", "sobre.xml" }, mail.Attachments.Select(a => a.ContentDisposition.FileName));
   }

   [Fact]
   public void EnviarCorreo_ReturnsTheErrorWhenTheServerRefusesTheLogin( )
   {
      string errorMsg;
      // Empresa 902 is the row with the authentication flag set to 1 and password 'clave'.
      // aiosmtpd is started with no login setup, so a failed login is expected, and empty strings
      // stand for no attachments.
      bool error = Enviar(902, "rechazado@test.example", "Asunto", "<p>x</p>", new[] { "", "" }, out errorMsg);
      Assert.True(error);
      Assert.Contains("authentication", errorMsg);
      Assert.Empty(servers.Received("rechazado@test.example"));
   }
}
