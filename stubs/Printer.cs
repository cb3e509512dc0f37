// Stand-in for the GeneXus .NET runtime's report printer (GeneXus.Printer), handing on to PdfSharpCore:
// only the calls the application's reports make. Coordinates are PDF points from the page's top left.
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace GeneXus.Printer
{
   public class GxReportBuilderPdf
   {
      readonly PdfDocument document = new PdfDocument();
      readonly XFont font = new XFont("DejaVu Sans", 10);
      XGraphics page;
      string docName = "";

      public void GxSetDocName( string name ) { docName = name; }

      public void GxDrawText( string text, int left, int top, int right, int bottom )
      {
         if ( page == null )
            page = XGraphics.FromPdfPage(document.AddPage());
         page.DrawString(text, font, XBrushes.Black, new XRect(left, top, right - left, bottom - top), XStringFormats.TopLeft);
      }

      public void GxEndDocument( )
      {
         if ( page == null )
            document.AddPage();
         document.Save(docName);
      }
   }
}
