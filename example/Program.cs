// Calls two of LORSAREX's procedures as the application's other objects do, and prints what they return:
//   mono example.exe 2026-03-07 1 cliente@ejemplo.com "Asunto" "<p>Hola</p>" fact-5.pdf sobre-3.xml
using System;
using System.Globalization;
using GeneXus.Programs;

/// <summary>
/// Run from the console with at least five arguments. Exit codes: 2 for a usage error, 1 when the
/// mail procedure reports an error, 0 otherwise.
/// </summary>
static class Program
{
   static int Main( string[] args )
   {
      if ( args.Length < 5 )
      {
         Console.Error.WriteLine("usage: example.exe yyyy-MM-dd EmpresaId to subject bodyhtml [attachment...] (up to five)");
         return 2;
      }
      string fecha;
      // ParseExact throws on a date that is not in yyyy-MM-dd form, so nothing is printed in that
      // case.
      new prcconvertirfechadateastringnum().execute(DateTime.ParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture), out fecha);
      Console.WriteLine("prcconvertirfechadateastringnum: " + fecha);

      string[] adjuntos = new string[5];
      // Arguments from the sixth on fill the five attachment slots in order, and any slot without
      // one gets "". With the seven arguments of the example, adjuntos is [fact-5.pdf,
      // sobre-3.xml, "", "", ""]. Arguments past the tenth are dropped.
      for ( int i = 0; i < 5; i++ )
         adjuntos[i] = i + 5 < args.Length ? args[i + 5] : "";
      string subject = args[3], body = args[4], errorMsg;
      short mailqueEnvia = 0;
      bool error;
      new enviarcorreodatosenparam().execute(long.Parse(args[1]), args[2], adjuntos[0], adjuntos[1], adjuntos[2], adjuntos[3], adjuntos[4],
         ref subject, ref body, ref mailqueEnvia, out error, out errorMsg);
      Console.WriteLine("enviarcorreodatosenparam: error=" + error + (error ? " " + errorMsg : ""));
      return error ? 1 : 0;
   }
}
