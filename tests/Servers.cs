/*
 * Serves as the xUnit collection fixture for both test classes. The constructor picks a free local
 * port, starts aiosmtpd on it, waits until it accepts connections and creates the attachments
 * folder. It then runs the schema script plus test rows against web/lorsarex.db, which embed that
 * port and folder. Received reads delivered mail back from the maildir, and Dispose stops only the
 * SMTP process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Mono.Data.Sqlite;
using MimeKit;
using Xunit;

/* A local SMTP server (Debian's python3-aiosmtpd) keeping what it receives in a maildir, and the test rows
   in web/lorsarex.db, which the tests' App.config and the web host both name. The page's tests need the host
   that start.sh runs, on 127.0.0.1:$PORT (8080). */
public class Servers : IDisposable
{
   /// <summary>
   /// Found once per process by walking up from the test binaries' folder until a folder holds
   /// LORSAREX.csproj.
   /// </summary>
   public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
   /// <summary>
   /// A new Guid in each path gives every fixture instance its own maildir and attachments folder,
   /// so runs don't see each other's files.
   /// </summary>
   public readonly string Maildir = Path.Combine(Path.GetTempPath(), "lorsarex-mail-" + Guid.NewGuid().ToString("N"));
   public readonly string Folder = Path.Combine(Path.GetTempPath(), "lorsarex-adjuntos-" + Guid.NewGuid().ToString("N")) + "/";
   /// <summary>
   /// The page host's address, taken from the PORT environment variable or 8080 when it is unset.
   /// </summary>
   public readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/enviocorreopdf_externos.aspx";
   readonly Process smtp;

   static string FindRoot( string dir )
   {
      // The trailing slash is trimmed because GetDirectoryName("/a/b/") returns "/a/b", the same
      // folder. Trimmed first, "/a/b" steps up to "/a". If no folder up to the root has the
      // project file, the recursion ends in an exception instead of a value.
      return File.Exists(Path.Combine(dir, "LORSAREX.csproj")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
   }

   public Servers( )
   {
      // Binding port 0 lets the OS choose a free port. The listener is released so aiosmtpd can
      // bind the same number.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      // -n skips aiosmtpd's attempt to drop privileges, and the Mailbox handler stores each
      // received message as a file in the maildir.
      smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + Maildir) { UseShellExecute = false });
      // Polls up to 100 times, 100 ms apart, for about 10 s. After that the constructor goes on
      // whether or not the server is up.
      for ( int i = 0; i < 100 && ! Listening(port); i++ )
         System.Threading.Thread.Sleep(100);
      Directory.CreateDirectory(Folder);
      // The schema script and inserts run as one command. Empresa 901 has its last column 0 and
      // Empresa 902 has it 1 with a password, and both point at the chosen SMTP port. FECab 71
      // links envelope 5 and FECab 72 has 0.
      Sql(File.ReadAllText(Path.Combine(Root, "db/lorsarex.sql")) + $@"
         INSERT OR REPLACE INTO Parm VALUES ('MAILCARPETAENVIOADJUNTOS', '{Folder}');
         INSERT OR REPLACE INTO Empresa VALUES (901, 'Comercial Test', 'ventas@test.example', 'ventas@test.example', '', '127.0.0.1', 0, {port}, 0);
         INSERT OR REPLACE INTO Empresa VALUES (902, 'Con Login', 'login@test.example', 'login@test.example', 'clave', '127.0.0.1', 0, {port}, 1);
         INSERT OR REPLACE INTO eFacRUTEmisor VALUES ('219999990019', 'registrado@test.example');
         INSERT OR REPLACE INTO FECab VALUES (901, '2026-03-07', 71, 'HASH71', 5, '2026-03-06', 1234, 'A', 'Emisora Uruguaya SA');
         INSERT OR REPLACE INTO FECab VALUES (901, '2026-03-07', 72, 'HASH72', 0, '2026-03-07', 1235, 'A', 'Emisora Uruguaya SA');
         INSERT OR REPLACE INTO SobreEE VALUES (901, 5, '<EnvioCFE>sobre 5</EnvioCFE>');");
   }

   static bool Listening( int port )
   {
      // A connection that succeeds means the server is listening. A SocketException means it is
      // not up yet.
      try { new TcpClient("127.0.0.1", port).Close(); return true; }
      catch ( SocketException ) { return false; }
   }

   public static void Sql( string sql )
   {
      // Opens a new connection for each call, on the same database file the web host reads.
      using ( var db = new SqliteConnection("Data Source=" + Path.Combine(Root, "web/lorsarex.db")) )
      {
         db.Open();
         using ( var command = db.CreateCommand() )
         {
            command.CommandText = sql;
            command.ExecuteNonQuery();
         }
      }
   }

   /* The messages received for an address; with null, all of them. */
   public MimeMessage[] Received( string to )
   {
      // Delivered messages land in the maildir's new folder. Before the first delivery that folder
      // may not exist, which gives an empty array. Every call reloads all the files and matches
      // the recipient by exact address.
      string dir = Path.Combine(Maildir, "new");
      return ! Directory.Exists(dir) ? new MimeMessage[0] : Directory.GetFiles(dir).Select(f => MimeMessage.Load(f))
         .Where(m => to == null || m.To.Mailboxes.Any(a => a.Address == to)).ToArray();
   }

   public void Dispose( )
   {
      // Only the SMTP process is stopped. The maildir, the attachments folder and the rows in
      // lorsarex.db stay behind.
      smtp.Kill();
   }
}

/// <summary>
/// Binds the "servers" collection to a single Servers instance shared by PageTests and
/// ProcedureTests. xUnit does not run tests of one collection in parallel with each other.
/// </summary>
[CollectionDefinition("servers")]
public class ServersCollection : ICollectionFixture<Servers> { }
