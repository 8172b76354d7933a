/*
 * Stand-in for the ListViewPrinter library (not served on NuGet), with only the members that
 * InvoiceRemote's ListViewPrintClass calls. It prints a ListView as a report through a
 * PrintDocument: the header block, the column headers (again on each page when asked), the rows
 * with a grid, and the footer, whose format gets the page number as {0} and the time as {1}.
 * With IsShrinkToFit the list is scaled down to the page width.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ListViewPrinter
{
    /// <summary>
    /// The look of a block of the report: its font and background.
    /// </summary>
    public class BlockFormat
    {
        public Font Font = new Font("Ms Sans Serif", 9);
        public Brush BackgroundBrush;

        public static BlockFormat Header(Font font)
        {
            BlockFormat format = new BlockFormat();
            format.Font = font;
            return format;
        }

        public static BlockFormat Footer()
        {
            return new BlockFormat();
        }

        public static BlockFormat GroupHeader()
        {
            return new BlockFormat();
        }

        public static BlockFormat ListHeader(Font font)
        {
            return Header(font);
        }
    }

    public class ListViewPrinter : PrintDocument
    {
        public ListView ListView;
        public string Header = string.Empty;
        public string Footer = string.Empty;
        public bool IsShrinkToFit;
        public bool IsListHeaderOnEachPage;
        /// <summary>
        /// CellFormat is never read in this stub, so every cell is drawn in ListFont with no
        /// background. The library itself prints cells with this format when one is set.
        /// </summary>
        public BlockFormat CellFormat;
        public Font ListFont = new Font("Ms Sans Serif", 9);
        public Pen ListGridPen = Pens.DarkGray;
        public BlockFormat HeaderFormat = new BlockFormat();
        public BlockFormat FooterFormat = new BlockFormat();
        public BlockFormat GroupHeaderFormat = new BlockFormat();
        public BlockFormat ListHeaderFormat = new BlockFormat();
        /// <summary>
        /// WatermarkFont and WatermarkColor have no effect in this stub, which draws no watermark.
        /// The library draws its watermark text with them.
        /// </summary>
        public Font WatermarkFont;
        public Color WatermarkColor;

        private int row;
        private int page;

        /// <summary>
        /// Asks for the printer, then prints the list.
        /// </summary>
        public void PrintWithDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = this;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Print();
                }
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            row = 0;
            page = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            page++;
            Rectangle bounds = e.MarginBounds;
            float y = bounds.Top;
            if (page == 1)
            {
                y = Block(e.Graphics, HeaderFormat, Header, bounds, y);
            }
            float width = 0;
            foreach (ColumnHeader column in ListView.Columns)
            {
                width += column.Width;
            }
            float scale = IsShrinkToFit && width > bounds.Width ? bounds.Width / width : 1;
            float footerTop = bounds.Bottom - FooterFormat.Font.GetHeight(e.Graphics) * 2;
            if (page == 1 || IsListHeaderOnEachPage)
            {
                string[] titles = new string[ListView.Columns.Count];
                for (int i = 0; i < titles.Length; i++)
                {
                    titles[i] = ListView.Columns[i].Text;
                }
                y = Row(e.Graphics, ListHeaderFormat.Font, ListHeaderFormat.BackgroundBrush, titles, bounds.Left, y, scale);
            }
            while (row < ListView.Items.Count && y + ListFont.GetHeight(e.Graphics) * 2 < footerTop)
            {
                ListViewItem item = ListView.Items[row++];
                string[] cells = new string[ListView.Columns.Count];
                for (int i = 0; i < cells.Length && i < item.SubItems.Count; i++)
                {
                    cells[i] = item.SubItems[i].Text;
                }
                y = Row(e.Graphics, ListFont, null, cells, bounds.Left, y, scale);
            }
            Block(e.Graphics, FooterFormat, string.Format(Footer, page, DateTime.Now), bounds, footerTop);
            e.HasMorePages = row < ListView.Items.Count;
        }

        private static float Block(Graphics g, BlockFormat format, string text, Rectangle bounds, float y)
        {
            float height = g.MeasureString(text, format.Font, bounds.Width).Height + 4;
            RectangleF area = new RectangleF(bounds.Left, y, bounds.Width, height);
            if (format.BackgroundBrush != null)
            {
                g.FillRectangle(format.BackgroundBrush, area);
            }
            g.DrawString(text.Replace("\t", "    "), format.Font, Brushes.Black, area);
            return y + height;
        }

        private float Row(Graphics g, Font font, Brush background, string[] cells, float x, float y, float scale)
        {
            Font scaled = new Font(font.FontFamily, font.Size * scale, font.Style);
            float height = scaled.GetHeight(g) + 4;
            for (int i = 0; i < cells.Length; i++)
            {
                RectangleF cell = new RectangleF(x, y, ListView.Columns[i].Width * scale, height);
                if (background != null)
                {
                    g.FillRectangle(background, cell);
                }
                g.DrawString(cells[i] ?? string.Empty, scaled, Brushes.Black, cell);
                g.DrawRectangle(ListGridPen, cell.X, cell.Y, cell.Width, cell.Height);
                x += cell.Width;
            }
            return y + height;
        }
    }
}
