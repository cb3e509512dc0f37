// Stand-in for the GeneXus .NET runtime's utilities (GeneXus.Utils): the members the generated objects call.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      static readonly CultureInfo inv = CultureInfo.InvariantCulture;

      public static string Str( decimal value, int length, int decimals )
      {
         return Math.Round(value, decimals).ToString("F" + decimals, inv).PadLeft(length);
      }

      public static string NToC( decimal value, int length, int decimals, string decimalPoint, string thousandSep )
      {
         return Str(value, length, decimals).Replace(".", decimalPoint);
      }

      public static string Trim( string s ) { return (s ?? "").Trim(); }
      public static string RTrim( string s ) { return (s ?? "").TrimEnd(); }
      public static string LTrim( string s ) { return (s ?? "").TrimStart(); }
      public static int Len( string s ) { return (s ?? "").Length; }
      public static string Left( string s, int n ) { return s.Substring(0, Math.Max(0, Math.Min(n, s.Length))); }
      public static string Right( string s, int n ) { return s.Substring(s.Length - Math.Max(0, Math.Min(n, s.Length))); }
      public static int StrCmp( string a, string b ) { return string.CompareOrdinal(RTrim(a), RTrim(b)); }
      public static string BoolToStr( bool b ) { return b ? "true" : "false"; }
      public static string NewLine( ) { return Environment.NewLine; }
   }

   public static class DateTimeUtil
   {
      public static int Year( DateTime d ) { return d.Year; }
      public static int Month( DateTime d ) { return d.Month; }
      public static int Day( DateTime d ) { return d.Day; }
      public static DateTime Now( IGxContext context ) { return DateTime.Now; }
      public static string FormatDateParm( DateTime d ) { return d.ToString("yyyyMMdd", CultureInfo.InvariantCulture); }
   }

   /* Dates in the app's Spanish order, day/month/year; the empty date is DateTime.MinValue. */
   public class LocalUtil
   {
      static DateTime parse( string s, string format )
      {
         DateTime d;
         return DateTime.TryParseExact((s ?? "").Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
      }

      public DateTime ParseDateParm( string s ) { return parse(s, "yyyyMMdd"); }
      /// <summary>
      /// The format argument is ignored here, so the text is always read as dd/MM/yyyy; GeneXus's
      /// CToD reads the date in the order the format argument sets.
      /// </summary>
      public DateTime CToD( string s, int format ) { return parse(s, "dd/MM/yyyy"); }

      public string DToC( DateTime d, int format, string sep )
      {
         return d == DateTime.MinValue ? "" : d.ToString("dd'" + sep + "'MM'" + sep + "'yyyy", CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// The digit-count arguments are ignored here: the date is always dd/MM/yyyy and the time
      /// always HH:mm:ss, whereas GeneXus's TToC sizes both parts from those arguments.
      /// </summary>
      public string TToC( DateTime d, int dateDigits, int timeDigits, int a, int b, string dateSep, string timeSep, string sep )
      {
         return DToC(d, 0, dateSep) + sep + d.ToString("HH'" + timeSep + "'mm'" + timeSep + "'ss", CultureInfo.InvariantCulture);
      }

      public string Format( DateTime d, string picture ) { return DToC(d, 0, "/"); }
      public string Format( string s, string picture ) { return s; }

      public decimal CToN( string s, string decimalPoint, string thousandSep )
      {
         return NumberUtil.Val(thousandSep.Length == 0 ? s : (s ?? "").Replace(thousandSep, ""), decimalPoint);
      }
   }

   public static class NumberUtil
   {
      public static decimal Val( string s, string decimalPoint )
      {
         decimal n;
         return decimal.TryParse((s ?? "").Trim().Replace(decimalPoint, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out n) ? n : 0;
      }
   }

   public static class GxRegex
   {
      public static bool IsMatch( string s, string pattern ) { return Regex.IsMatch(s, pattern); }
      public static string Replace( string s, string pattern, string replacement ) { return Regex.Replace(s, pattern, replacement); }
   }

   public static class GXUtil
   {
      /* Where a person reads it: the console of the program, or the web host's log. */
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + source + ": " + e);
      }
   }

   public class GxFile
   {
      readonly string baseDirectory;

      public GxFile( string baseDirectory ) { this.baseDirectory = baseDirectory; }
      public string Source { get; set; }
      /// <summary>
      /// The encoding argument is ignored here, and File.WriteAllText writes UTF-8 without a byte
      /// order mark; GeneXus's GxFile writes in the encoding it is given.
      /// </summary>
      public void WriteAllText( string text, string encoding ) { File.WriteAllText(Path.Combine(baseDirectory, Source), text); }
      public void AppendAllText( string text, string encoding ) { File.AppendAllText(Path.Combine(baseDirectory, Source), text); }
   }
}
