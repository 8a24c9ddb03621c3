// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
// Writes the report's pages as a PDF with PDFsharp; every font family is served as DejaVu Sans.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraReports.UI
{
    internal static class PdfExport
    {
        public static void Write(XtraReport report, Stream stream)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            using (var document = new PdfDocument())
            {
                foreach (ReportPage reportPage in report.Pages)
                {
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromInch(XtraReport.PageWidth / 100.0);
                    page.Height = XUnit.FromInch(XtraReport.PageHeight / 100.0);
                    // A page with nothing to draw gets no content stream at all.
                    if (!reportPage.Items.Any(i => !string.IsNullOrEmpty(i.Text) || i.Borders != BorderSide.None || i.Image != null))
                        continue;
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                    {
                        g.ScaleTransform(0.72);    // report units (1/100 inch) to points
                        foreach (PageItem item in reportPage.Items)
                            Draw(g, item);
                    }
                }
                document.Save(stream, false);
            }
        }

        private static void Draw(XGraphics g, PageItem item)
        {
            RectangleF b = item.Bounds;
            if ((item.Borders & BorderSide.Left) != 0) g.DrawLine(XPens.Black, b.Left, b.Top, b.Left, b.Bottom);
            if ((item.Borders & BorderSide.Top) != 0) g.DrawLine(XPens.Black, b.Left, b.Top, b.Right, b.Top);
            if ((item.Borders & BorderSide.Right) != 0) g.DrawLine(XPens.Black, b.Right, b.Top, b.Right, b.Bottom);
            if ((item.Borders & BorderSide.Bottom) != 0) g.DrawLine(XPens.Black, b.Left, b.Bottom, b.Right, b.Bottom);
            if (item.Image != null)
            {
                XImage image;
                using (var png = new MemoryStream())
                {
                    item.Image.Save(png, ImageFormat.Png);
                    png.Position = 0;
                    image = XImage.FromStream(png);
                }
                // Nearest pixel, so the bars of a barcode stay sharp when scaled.
                image.Interpolate = false;
                XGraphicsState state = g.Save();
                g.IntersectClip(new XRect(b.X, b.Y, b.Width, b.Height));
                RectangleF r = item.ImageBounds;
                g.DrawImage(image, new XRect(r.X, r.Y, r.Width, r.Height));
                g.Restore(state);
            }
            if (string.IsNullOrEmpty(item.Text))
                return;
            ReportLayout.GetAlignment(item.Alignment, out StringAlignment horizontal, out StringAlignment vertical);
            var format = new XStringFormat
            {
                Alignment = (XStringAlignment)(int)horizontal,
                LineAlignment = (XLineAlignment)(int)vertical
            };
            // Font sizes are in points; the page is scaled by 0.72, so the size is scaled back.
            var font = new XFont(item.Font.Name, item.Font.SizeInPoints / 0.72,
                item.Font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            RectangleF t = item.TextBounds;
            // All text goes on one line with no wrapping, where the DevExpress PDF export wraps it
            // inside the box.
            g.DrawString(item.Text.Replace("\r", "").Replace('\n', ' '), font, XBrushes.Black, new XRect(t.X, t.Y, t.Width, t.Height), format);
        }

        /// <summary>Serves DejaVu Sans (from Debian's fonts-dejavu-core), or Arial on Windows, for any family.</summary>
        private class DejaVuFontResolver : IFontResolver
        {
            private static readonly string[] Regular =
            {
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf")
            };

            private static readonly string[] Bold =
            {
                "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arialbd.ttf")
            };

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                new FontResolverInfo(isBold ? "Bold" : "Regular", false, isItalic);

            public byte[] GetFont(string faceName)
            {
                foreach (string path in faceName == "Bold" ? Bold.Concat(Regular) : Regular)
                    if (File.Exists(path))
                        return File.ReadAllBytes(path);
                throw new FileNotFoundException("No font for PDF export: install fonts-dejavu-core.");
            }
        }
    }
}
