// Builder of the programs' plain list layouts, written from their callers' data.
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// Builds the bands of the programs' plain list layouts; sizes are in hundredths of an inch.
    /// A report header holds the title and the column captions, and a detail band one bound
    /// label a column.
    /// </summary>
    public static class ReportListLayout
    {
        /// <summary>One list column: caption, bound column, width and format ("" prints the value as it is).</summary>
        public struct ListColumn
        {
            public ListColumn(string caption, string column, float width, string format = "")
            {
                Caption = caption;
                Column = column;
                Width = width;
                Format = format;
            }

            public string Caption { get; }
            public string Column { get; }
            public float Width { get; }
            public string Format { get; }
        }

        /// <summary>A list layout on dataMember, titled title, with the given columns.</summary>
        public static void List(XtraReport report, string dataMember, string title, params ListColumn[] columns)
        {
            const float rowHeight = 20F;
            var header = new ReportHeaderBand { Name = "ReportHeader", HeightF = 60F };
            var detail = new DetailBand { Name = "Detail", HeightF = rowHeight };
            header.Controls.Add(new XRLabel
            {
                Name = "lblTitle",
                Text = title,
                LocationFloat = new PointFloat(0F, 0F),
                SizeF = new SizeF(750F, 30F),
                Font = new Font("Arial", 14F, FontStyle.Bold)
            });
            float x = 0F;
            foreach (ListColumn column in columns)
            {
                header.Controls.Add(new XRLabel
                {
                    Name = "lblCaption" + column.Column,
                    Text = column.Caption,
                    LocationFloat = new PointFloat(x, 38F),
                    SizeF = new SizeF(column.Width, rowHeight),
                    Borders = BorderSide.Bottom,
                    Padding = new PaddingInfo(2, 2, 0, 0, 100F),
                    Font = new Font("Arial", 8F, FontStyle.Bold)
                });
                var cell = new XRLabel
                {
                    Name = "lbl" + column.Column,
                    CanGrow = false,
                    LocationFloat = new PointFloat(x, 0F),
                    SizeF = new SizeF(column.Width, rowHeight),
                    Padding = new PaddingInfo(2, 2, 0, 0, 100F),
                    Font = new Font("Arial", 8F)
                };
                cell.DataBindings.Add(new XRBinding("Text", null, dataMember + "." + column.Column, column.Format));
                detail.Controls.Add(cell);
                x += column.Width;
            }

            report.Bands.AddRange(new Band[] {
                header,
                detail,
                new TopMarginBand { Name = "topMarginBand1", HeightF = 50F },
                new BottomMarginBand { Name = "bottomMarginBand1", HeightF = 50F } });
            report.DataMember = dataMember;
            report.Margins = new Margins(50, 50, 50, 50);
            report.Version = "12.2";
        }
    }
}
