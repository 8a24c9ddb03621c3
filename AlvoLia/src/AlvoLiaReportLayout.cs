// Builder of AlvoLia's plain label layouts, written from their callers' data.
using System;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// Builds the bands of AlvoLia's plain label layouts; sizes are in hundredths of an inch. A
    /// label layout prints one label a data row, across then down: a panel the size of the label
    /// with one line a bound column, the first line in bold, and on some a barcode picture under
    /// the lines. List layouts use ReportListLayout.
    /// </summary>
    internal static class AlvoLiaReportLayout
    {
        /// <summary>A sheet or roll of labels: label size, gap between columns, page margins.</summary>
        internal sealed class LabelStock
        {
            private LabelStock(float width, float height, float spacing, int left, int top, int perPage)
            {
                Width = width;
                Height = height;
                Spacing = spacing;
                Left = left;
                Top = top;
                PerPage = perPage;
            }

            public float Width { get; }
            public float Height { get; }
            public float Spacing { get; }
            public int Left { get; }
            public int Top { get; }
            public int PerPage { get; }

            /// <summary>Avery 5160: 1" x 2-5/8", 3 across, 10 down.</summary>
            public static readonly LabelStock Avery5160 = new LabelStock(262.5F, 100F, 12.5F, 19, 50, 30);
            /// <summary>Avery 5162: 1-1/3" x 4", 2 across, 7 down.</summary>
            public static readonly LabelStock Avery5162 = new LabelStock(400F, 133F, 18.75F, 16, 83, 14);
            /// <summary>Avery 5167: 1/2" x 1-3/4", 4 across, 20 down (as lblSalesLaser5167).</summary>
            public static readonly LabelStock Avery5167 = new LabelStock(175F, 50F, 31F, 28, 50, 80);
            /// <summary>Avery 6490: taken as 1-1/2" x 2-5/8", 3 across, 6 down.</summary>
            public static readonly LabelStock Avery6490 = new LabelStock(262.5F, 150F, 12.5F, 19, 100, 18);
            /// <summary>Zebra roll, 4" wide x 2" high, one label a row.</summary>
            public static readonly LabelStock Zebra4By2 = new LabelStock(400F, 200F, 0F, 0, 0, 1);
            /// <summary>Zebra roll, 2" wide x 1" high, one label a row.</summary>
            public static readonly LabelStock Zebra2By1 = new LabelStock(200F, 100F, 0F, 0, 0, 1);
        }

        /// <summary>
        /// A label layout on dataMember. Each line is a column name, or "Column|format" (for
        /// example "RefNumber|Order {0}").
        /// </summary>
        public static void Labels(XtraReport report, string dataMember, LabelStock stock, params string[] lines)
        {
            BarCodeLabels(report, dataMember, stock, null, lines);
        }

        /// <summary>
        /// A label layout as Labels, with a picture of the image column barCode under the lines,
        /// across the label and two lines high (none when barCode is null).
        /// </summary>
        public static void BarCodeLabels(XtraReport report, string dataMember, LabelStock stock, string barCode, params string[] lines)
        {
            const float pad = 5F, indent = 8F;
            float lineHeight = Math.Min(25F, (stock.Height - 2 * pad) / (lines.Length + (barCode == null ? 0 : 2)));
            var panel = new XRPanel
            {
                Name = "panelLabel",
                Borders = BorderSide.None,
                CanGrow = false,
                LocationFloat = new PointFloat(0F, 0F),
                SizeF = new SizeF(stock.Width, stock.Height)
            };
            panel.StylePriority.UseBorders = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('|');
                var label = new XRLabel
                {
                    Name = "lbl" + parts[0],
                    CanGrow = false,
                    LocationFloat = new PointFloat(indent, pad + i * lineHeight),
                    SizeF = new SizeF(stock.Width - 2 * indent, lineHeight),
                    Padding = new PaddingInfo(2, 2, 0, 0, 100F),
                    Font = new Font("Arial", Math.Min(10F, lineHeight / 2.3F), i == 0 ? FontStyle.Bold : FontStyle.Regular)
                };
                label.DataBindings.Add(new XRBinding("Text", null, dataMember + "." + parts[0], parts.Length > 1 ? parts[1] : ""));
                panel.Controls.Add(label);
            }
            if (barCode != null)
            {
                var picture = new XRPictureBox
                {
                    Name = "pic" + barCode,
                    Sizing = ImageSizeMode.StretchImage,
                    LocationFloat = new PointFloat(indent, pad + lines.Length * lineHeight),
                    SizeF = new SizeF(stock.Width - 2 * indent, 2 * lineHeight)
                };
                picture.DataBindings.Add(new XRBinding("Image", null, dataMember + "." + barCode));
                panel.Controls.Add(picture);
            }

            var detail = new DetailBand { Name = "Detail", HeightF = stock.Height, Padding = new PaddingInfo(0, 0, 0, 0, 100F) };
            if (stock.Spacing > 0F || stock.PerPage > 1)
            {
                detail.MultiColumn.Mode = MultiColumnMode.UseColumnWidth;
                detail.MultiColumn.Layout = ColumnLayout.AcrossThenDown;
                detail.MultiColumn.ColumnWidth = stock.Width;
                detail.MultiColumn.ColumnSpacing = stock.Spacing;
            }
            detail.Controls.Add(panel);

            report.Bands.AddRange(new Band[] {
                detail,
                new TopMarginBand { Name = "topMarginBand1", HeightF = stock.Top },
                new BottomMarginBand { Name = "bottomMarginBand1", HeightF = 0F } });
            report.DataMember = dataMember;
            report.Margins = new Margins(stock.Left, 0, stock.Top, 0);
            report.ReportPrintOptions.DetailCountOnEmptyDataSource = stock.PerPage;
            report.Version = "12.2";
        }
    }
}
