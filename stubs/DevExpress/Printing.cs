// Stand-in for DevExpress (XtraPrinting as used to print and export grids and trees), written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum VerticalContentSplitting { Exact, Smart }

    public class PrintingSystem : Component, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PageHeaderArea
    {
        public List<string> Content { get; } = new List<string>();
    }

    public class PageFooterArea
    {
        public List<string> Content { get; } = new List<string>();
    }

    public class PageHeaderFooter
    {
        public PageHeaderFooter() : this(new PageHeaderArea(), new PageFooterArea()) { }

        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer)
        {
            Header = header;
            Footer = footer;
        }

        public PageHeaderArea Header { get; }
        public PageFooterArea Footer { get; }
    }

    /// <summary>Prints a grid, tree or vertical grid as a table with page header and footer.</summary>
    public class PrintableComponentLink
    {
        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystem printingSystem) { PrintingSystem = printingSystem; }

        public IComponent Component { get; set; }
        public PrintingSystem PrintingSystem { get; set; }
        public Size CustomPaperSize { get; set; }
        public VerticalContentSplitting VerticalContentSplitting { get; set; }
        public PageHeaderFooter PageHeaderFooter { get; set; }

        public void ShowPreview() => Show(false);

        public void ShowPreviewDialog() => Show(true);

        /// <summary>
        /// Only a component that implements IPrintableTable is previewed, and any other shows
        /// nothing. CustomPaperSize and VerticalContentSplitting are not passed on, whereas
        /// DevExpress prints any printable component with these settings.
        /// </summary>
        private void Show(bool modal)
        {
            if (Component is IPrintableTable printable)
                TablePrinter.ShowPreview(printable, PageHeaderFooter, modal);
        }
    }

    /// <summary>Text of a control laid out as rows and columns, ready to print or export.</summary>
    internal class PrintTable
    {
        public List<string> Headers = new List<string>();
        public List<string[]> Rows = new List<string[]>();
    }

    internal interface IPrintableTable
    {
        PrintTable GetPrintTable();
    }

    internal static class TablePrinter
    {
        public static void ShowPreview(IPrintableTable source, PageHeaderFooter headerFooter, bool modal)
        {
            new TableDocument(source.GetPrintTable(), headerFooter ?? new PageHeaderFooter()).ShowPreview(modal);
        }

        public static List<Image> DrawPages(PrintTable table) => new TableDocument(table, new PageHeaderFooter()).DrawPages();

        private class TableDocument : Preview.PreviewDocument
        {
            private readonly PrintTable table;
            private readonly PageHeaderFooter headerFooter;
            private readonly Font font = new Font(FontFamily.GenericSansSerif, 8f);
            private readonly Font bold = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
            private int nextRow;
            private int page;

            public TableDocument(PrintTable table, PageHeaderFooter headerFooter)
            {
                this.table = table;
                this.headerFooter = headerFooter;
            }

            protected override void OnBeginPrint(PrintEventArgs e)
            {
                base.OnBeginPrint(e);
                nextRow = 0;
                page = 0;
            }

            protected override void OnPrintPage(PrintPageEventArgs e)
            {
                base.OnPrintPage(e);
                page++;
                Graphics g = e.Graphics;
                Rectangle bounds = e.MarginBounds;
                float lineHeight = font.GetHeight(g) + 2;
                DrawArea(g, headerFooter.Header.Content, bounds.Left, bounds.Top - lineHeight * 2, bounds.Width);
                DrawArea(g, headerFooter.Footer.Content, bounds.Left, bounds.Bottom + lineHeight, bounds.Width);

                int columns = Math.Max(table.Headers.Count, 1);
                // Every column gets an equal share of the margin width, for example 650 / 4 =
                // 162.5 for four columns on this page size. DevExpress instead prints each column
                // at its own width.
                float columnWidth = bounds.Width / (float)columns;
                float y = bounds.Top;
                for (int c = 0; c < table.Headers.Count; c++)
                    g.DrawString(table.Headers[c], bold, Brushes.Black,
                        new RectangleF(bounds.Left + c * columnWidth, y, columnWidth, lineHeight));
                y += lineHeight;
                g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
                while (nextRow < table.Rows.Count && y + lineHeight <= bounds.Bottom)
                {
                    string[] row = table.Rows[nextRow++];
                    for (int c = 0; c < row.Length && c < columns; c++)
                        g.DrawString(row[c], font, Brushes.Black,
                            new RectangleF(bounds.Left + c * columnWidth, y, columnWidth, lineHeight));
                    y += lineHeight;
                }
                e.HasMorePages = nextRow < table.Rows.Count;
            }

            /// <summary>Draws up to three texts left, centre and right, filling in the page-info placeholders.</summary>
            private void DrawArea(Graphics g, List<string> content, float left, float top, float width)
            {
                var alignments = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < content.Count && i < 3; i++)
                {
                    // Only these two placeholders are filled in; others that DevExpress replaces,
                    // such as [Time Printed] or [Pages #], print as written.
                    string text = (content[i] ?? "")
                        .Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                        .Replace("[Page #]", page.ToString());
                    var format = new StringFormat { Alignment = alignments[i] };
                    g.DrawString(text, font, Brushes.Black, new RectangleF(left, top, width, font.GetHeight(g) + 2), format);
                }
            }
        }
    }

    internal static class TableExport
    {
        /// <summary>Writes an XML spreadsheet that spreadsheet programs open as a workbook.</summary>
        public static void ToSpreadsheet(PrintTable table, string path)
        {
            var text = new StringBuilder();
            text.AppendLine("<?xml version=\"1.0\"?>");
            text.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            text.AppendLine("<Worksheet ss:Name=\"Sheet1\"><Table>");
            foreach (IEnumerable<string> row in new[] { (IEnumerable<string>)table.Headers }.Concat(table.Rows))
            {
                text.Append("<Row>");
                foreach (string cell in row)
                    text.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(cell ?? "")).Append("</Data></Cell>");
                text.AppendLine("</Row>");
            }
            text.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
        }

        /// <summary>Writes the pages the preview shows as a PDF (PDFsharp), one page image a page.</summary>
        public static void ToPdf(PrintTable table, string path)
        {
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (Image image in TablePrinter.DrawPages(table))
                {
                    PdfSharp.Pdf.PdfPage page = document.AddPage();
                    page.Width = PdfSharp.Drawing.XUnit.FromInch(Preview.PreviewDocument.PageSize.Width / 100.0);
                    page.Height = PdfSharp.Drawing.XUnit.FromInch(Preview.PreviewDocument.PageSize.Height / 100.0);
                    using (var png = new MemoryStream())
                    using (PdfSharp.Drawing.XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                    {
                        image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        png.Position = 0;
                        g.DrawImage(PdfSharp.Drawing.XImage.FromStream(png), 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                document.Save(path);
            }
        }
    }
}
