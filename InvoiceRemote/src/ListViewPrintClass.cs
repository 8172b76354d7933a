/*
 * Prints a ListView as a report through the ListViewPrinter library. MakePreview hands the printer
 * the list, a header text and a footer template. It then applies a fixed style and opens the print
 * dialog. The styling has to be set before PrintWithDialog is called, or the printer uses its own
 * defaults.
 */
using ListViewPrinter;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace InvoiceRemote
{
    internal class ListViewPrintClass
    {
        public void MakePreview(ListView lv,string header)
        {
            ListViewPrinter.ListViewPrinter p = new ListViewPrinter.ListViewPrinter();
            p.ListView = lv;
            p.Header = header;
            // A composite format string whose two placeholders the printer fills in; the tabs
            // space the two parts apart.
            p.Footer = "{1:f}\t\tPages {0}";
            // Shrinks the list so that its full width fits the page and no columns are cut off.
            p.IsShrinkToFit = true;
            p.IsListHeaderOnEachPage = true;
            ApplyModernFormatting(p);
            p.PrintWithDialog();
        }
        private void ApplyModernFormatting(ListViewPrinter.ListViewPrinter printer)
        {
            printer.CellFormat = null;
            printer.ListFont = new Font("Ms Sans Serif", 9);
            printer.ListGridPen = new Pen(Color.DarkGray, .5f);
            printer.HeaderFormat = BlockFormat.Header(new Font("Verdana", 24, FontStyle.Bold));
            // The gradient runs from x 0 to x 200, and a LinearGradientBrush repeats it by default
            // across wider areas.
            printer.HeaderFormat.BackgroundBrush = new LinearGradientBrush(
                new Point(0, 0), new Point(200, 0), Color.DarkBlue, Color.White);
            printer.FooterFormat = BlockFormat.Footer();
            printer.FooterFormat.BackgroundBrush = new LinearGradientBrush(
                new Point(0, 0), new Point(200, 0), Color.White, Color.Blue);
            printer.GroupHeaderFormat = BlockFormat.GroupHeader();
            printer.ListHeaderFormat = BlockFormat.ListHeader(new Font("Verdana", 12.0f));
            printer.WatermarkFont = null;
            printer.WatermarkColor = Color.Empty;
        }
    }
}
