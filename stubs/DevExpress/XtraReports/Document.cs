// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
// A plain layout of a report's bands into pages, and the drawing of those pages with System.Drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>One box on a page, in hundredths of an inch from the page's top-left corner.</summary>
    internal class PageItem
    {
        public RectangleF Bounds;
        public string Text;
        public Font Font;
        public TextAlignment Alignment;
        public BorderSide Borders;
        public RectangleF TextBounds;
        /// <summary>A picture box's image, drawn in ImageBounds and cut at Bounds.</summary>
        public Image Image;
        public RectangleF ImageBounds;
    }

    internal class ReportPage
    {
        public List<PageItem> Items = new List<PageItem>();
    }

    internal static class ReportLayout
    {
        public static List<ReportPage> Build(XtraReport report)
        {
            IList<object> rows = Rows(report);
            var pages = new List<ReportPage> { new ReportPage() };
            float left = report.Margins.Left;
            float top = report.Margins.Top;
            float bottom = XtraReport.PageHeight - report.Margins.Bottom;
            float width = XtraReport.PageWidth - left - report.Margins.Right;
            float y = top;

            void NeedRoom(float height)
            {
                if (y + height > bottom && y > top)
                {
                    pages.Add(new ReportPage());
                    y = top;
                }
            }

            // Only the report header, the first detail band and the report footer are laid out,
            // and the margin bands are skipped. XtraReports prints the top and bottom margin bands
            // on every page.
            ReportHeaderBand header = report.Bands.OfType<ReportHeaderBand>().FirstOrDefault();
            DetailBand detail = report.Bands.OfType<DetailBand>().FirstOrDefault();
            ReportFooterBand footer = report.Bands.OfType<ReportFooterBand>().FirstOrDefault();

            if (header != null)
            {
                Place(pages.Last(), header.Controls, rows.FirstOrDefault(), report.DataMember, left, y);
                y += header.HeightF;
            }

            if (detail != null && rows.Count > 0)
            {
                // MultiColumn.Layout is never read, so rows always go across then down here.
                // XtraReports also places them down then across when Layout says so.
                MultiColumn multi = detail.MultiColumn;
                float spacing = multi.Mode == MultiColumnMode.None ? 0F : multi.ColumnSpacing;
                float columnWidth = width;
                int columns = 1;
                if (multi.Mode == MultiColumnMode.UseColumnWidth && multi.ColumnWidth > 0)
                {
                    columnWidth = multi.ColumnWidth;
                    columns = Math.Max(1, (int)((width + spacing) / (columnWidth + spacing)));
                }
                else if (multi.Mode == MultiColumnMode.UseColumnCount && multi.ColumnCount > 1)
                {
                    columns = multi.ColumnCount;
                    columnWidth = (width - spacing * (columns - 1)) / columns;
                }

                // Across then down: fill a row of columns, then move one band height down.
                for (int i = 0; i < rows.Count; i++)
                {
                    int column = i % columns;
                    if (column == 0)
                    {
                        if (i > 0)
                            y += detail.HeightF;
                        NeedRoom(detail.HeightF);
                    }
                    Place(pages.Last(), detail.Controls, rows[i], report.DataMember, left + column * (columnWidth + spacing), y);
                }
                y += detail.HeightF;
            }

            if (footer != null)
            {
                NeedRoom(footer.HeightF);
                Place(pages.Last(), footer.Controls, rows.LastOrDefault(), report.DataMember, left, y);
            }
            return pages;
        }

        /// <summary>The rows of DataSource/DataMember; without a data source, empty rows as many as
        /// ReportPrintOptions.DetailCountOnEmptyDataSource.</summary>
        private static IList<object> Rows(XtraReport report)
        {
            object source = report.DataSource;
            if (source == null)
                return Enumerable.Repeat<object>(null, report.ReportPrintOptions.DetailCountOnEmptyDataSource).ToList();
            if (source is DataSet dataSet)
                source = string.IsNullOrEmpty(report.DataMember) || !dataSet.Tables.Contains(report.DataMember)
                    ? (dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null)
                    : dataSet.Tables[report.DataMember];
            if (source is DataTable table)
                source = table.DefaultView;
            if (source is IListSource listSource)
                source = listSource.GetList();
            return source is IEnumerable items ? items.Cast<object>().ToList() : new List<object> { source };
        }

        private static void Place(ReportPage page, IEnumerable<XRControl> controls, object row, string dataMember, float x, float y)
        {
            foreach (XRControl control in controls)
            {
                var bounds = new RectangleF(x + control.LocationFloat.X, y + control.LocationFloat.Y, control.WidthF, control.HeightF);
                PaddingInfo padding = control.Padding;
                float scale = padding.Dpi > 0 ? 100F / padding.Dpi : 1F;
                // CanGrow is not read: each box keeps its saved height, and text that does not fit
                // is cut off at TextBounds. XtraReports grows a control that has CanGrow set until
                // its text fits.
                var item = new PageItem
                {
                    Bounds = bounds,
                    Text = control is XRPanel ? "" : TextOf(control, row, dataMember),
                    Font = control.Font,
                    Alignment = control.TextAlignment,
                    Borders = control.Borders,
                    TextBounds = RectangleF.FromLTRB(bounds.Left + padding.Left * scale, bounds.Top + padding.Top * scale,
                        bounds.Right - padding.Right * scale, bounds.Bottom - padding.Bottom * scale)
                };
                if (control is XRPictureBox picture)
                    PlaceImage(item, picture, row, dataMember);
                page.Items.Add(item);
                Place(page, control.Controls, row, dataMember, bounds.X, bounds.Y);
            }
        }

        private static string TextOf(XRControl control, object row, string dataMember)
        {
            XRBinding binding = control.DataBindings.FirstOrDefault(b => b.PropertyName == "Text");
            if (binding == null)
                return control.Text;
            object value = ValueOf(binding, row, dataMember);
            if (value == null)
                return "";
            return string.IsNullOrEmpty(binding.FormatString) ? Convert.ToString(value) : string.Format(binding.FormatString, value);
        }

        /// <summary>The image of the "Image" binding (an image or its bytes): stretched to the box, or at its own size from the top-left.</summary>
        private static void PlaceImage(PageItem item, XRPictureBox picture, object row, string dataMember)
        {
            XRBinding binding = picture.DataBindings.FirstOrDefault(b => b.PropertyName == "Image");
            object value = binding == null ? null : ValueOf(binding, row, dataMember);
            item.Image = value is byte[] bytes ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
            if (item.Image == null)
                return;
            // Only StretchImage is treated specially; every other Sizing draws the image at its
            // own size from the top-left corner. XtraReports also zooms, squeezes, centres, or
            // sizes the box to the image, depending on the mode.
            item.ImageBounds = picture.Sizing == ImageSizeMode.StretchImage ? item.Bounds : new RectangleF(item.Bounds.Location,
                new SizeF(item.Image.Width * 100F / item.Image.HorizontalResolution, item.Image.Height * 100F / item.Image.VerticalResolution));
        }

        /// <summary>The value of the binding's column in the row; null for none or DBNull.</summary>
        private static object ValueOf(XRBinding binding, object row, string dataMember)
        {
            if (row == null)
                return null;
            string column = binding.DataMember ?? "";
            if (!string.IsNullOrEmpty(dataMember) && column.StartsWith(dataMember + "."))
                column = column.Substring(dataMember.Length + 1);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
            PropertyDescriptor property = properties[column] ?? properties[column.Substring(column.LastIndexOf('.') + 1)];
            object value = property?.GetValue(row);
            return value is DBNull ? null : value;
        }

        public static void GetAlignment(TextAlignment alignment, out StringAlignment horizontal, out StringAlignment vertical)
        {
            int value = (int)alignment;
            horizontal = (StringAlignment)(value % 3);
            vertical = (StringAlignment)(value / 3);
        }
    }

    /// <summary>Prints the pages the report built; StartPrint is raised for a real print job, not a preview.</summary>
    internal class ReportPrintDocument : XtraPrinting.Preview.PreviewDocument
    {
        private readonly XtraReport report;
        private int pageIndex;
        private bool preview;

        public ReportPrintDocument(XtraReport report)
        {
            this.report = report;
            DocumentName = report.PrintingSystem.ExportOptions.PrintPreview.DefaultFileName;
            DefaultPageSettings.Margins = report.Margins;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            preview = Previewing || e.PrintAction == PrintAction.PrintToPreview || PrintController.IsPreview;
            if (!preview)
                report.PrintingSystem.OnStartPrint(this);
            pageIndex = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Display;
            if (!preview)
                g.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
            if (pageIndex < report.Pages.Count)
                DrawPage(g, report.Pages[pageIndex]);
            pageIndex++;
            e.HasMorePages = pageIndex < report.Pages.Count;
        }

        /// <summary>Draws a page on a Graphics whose unit is a hundredth of an inch.</summary>
        public static void DrawPage(Graphics g, ReportPage page)
        {
            foreach (PageItem item in page.Items)
            {
                RectangleF b = item.Bounds;
                if ((item.Borders & BorderSide.Left) != 0) g.DrawLine(Pens.Black, b.Left, b.Top, b.Left, b.Bottom);
                if ((item.Borders & BorderSide.Top) != 0) g.DrawLine(Pens.Black, b.Left, b.Top, b.Right, b.Top);
                if ((item.Borders & BorderSide.Right) != 0) g.DrawLine(Pens.Black, b.Right, b.Top, b.Right, b.Bottom);
                if ((item.Borders & BorderSide.Bottom) != 0) g.DrawLine(Pens.Black, b.Left, b.Bottom, b.Right, b.Bottom);
                if (item.Image != null)
                {
                    // Nearest pixel, so the bars of a barcode stay sharp when scaled.
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.SetClip(b);
                    g.DrawImage(item.Image, item.ImageBounds);
                    g.ResetClip();
                }
                if (string.IsNullOrEmpty(item.Text))
                    continue;
                ReportLayout.GetAlignment(item.Alignment, out StringAlignment horizontal, out StringAlignment vertical);
                using (var format = new StringFormat { Alignment = horizontal, LineAlignment = vertical, Trimming = StringTrimming.Character })
                    g.DrawString(item.Text, item.Font, Brushes.Black, item.TextBounds, format);
            }
        }
    }
}
