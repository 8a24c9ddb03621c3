// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
// A report layout (.repx) in this stand-in's own XML: bands, controls, bindings and parameters.
//   <Report DataMember="" Margins="l,r,t,b" Version="" DetailCountOnEmptyDataSource="1">
//     <Parameter Name="" Value="" />
//     <Band Type="DetailBand" Name="" Height="" ... ColumnMode="" ColumnLayout="" ColumnCount="" ColumnWidth="" ColumnSpacing="">
//       <Control Type="XRLabel" Name="" X="" Y="" Width="" Height="" Text="" Font="" Borders="" Padding="" CanGrow="" TextAlignment="">
//       <Control Type="XRPictureBox" ... Sizing="">
//         <Binding Property="Text" Member="Table.Column" Format="" />   (a picture box's: Property="Image")
//         <Control ...>   (children)
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    internal static class ReportLayoutFile
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static void Save(XtraReport report, string path)
        {
            Margins m = report.Margins;
            // Only layout values and parameters are written. The report's DataSource is not saved,
            // and Load leaves it as it was, whereas XtraReports layout files also store the
            // report's data source components.
            var root = new XElement("Report",
                new XAttribute("DataMember", report.DataMember ?? ""),
                new XAttribute("Margins", string.Join(",", m.Left, m.Right, m.Top, m.Bottom)),
                new XAttribute("Version", report.Version ?? ""),
                new XAttribute("DetailCountOnEmptyDataSource", report.ReportPrintOptions.DetailCountOnEmptyDataSource),
                report.Parameters.Select(p => new XElement("Parameter",
                    new XAttribute("Name", p.Name ?? ""), new XAttribute("Value", Convert.ToString(p.Value, Invariant) ?? ""))),
                report.Bands.Select(b => ControlElement("Band", b)));
            new XDocument(root).Save(path);
        }

        private static XElement ControlElement(string name, XRControl control)
        {
            var element = new XElement(name,
                new XAttribute("Type", control.GetType().Name),
                new XAttribute("Name", control.Name ?? ""),
                new XAttribute("X", Number(control.LocationFloat.X)),
                new XAttribute("Y", Number(control.LocationFloat.Y)),
                new XAttribute("Width", Number(control.WidthF)),
                new XAttribute("Height", Number(control.HeightF)),
                new XAttribute("Text", control.Text ?? ""),
                new XAttribute("Borders", control.Borders),
                new XAttribute("CanGrow", control.CanGrow),
                new XAttribute("Padding", string.Join(",", control.Padding.Left, control.Padding.Right,
                    control.Padding.Top, control.Padding.Bottom, Number(control.Padding.Dpi))));
            if (control.FontSet)
                element.Add(new XAttribute("Font", new FontConverter().ConvertToInvariantString(control.Font)));
            if (control.TextAlignmentSet)
                element.Add(new XAttribute("TextAlignment", control.TextAlignment));
            if (control is XRPictureBox picture)
                element.Add(new XAttribute("Sizing", picture.Sizing));
            if (control is DetailBand detail)
            {
                MultiColumn multi = detail.MultiColumn;
                element.Add(new XAttribute("ColumnMode", multi.Mode), new XAttribute("ColumnLayout", multi.Layout),
                    new XAttribute("ColumnCount", multi.ColumnCount), new XAttribute("ColumnWidth", Number(multi.ColumnWidth)),
                    new XAttribute("ColumnSpacing", Number(multi.ColumnSpacing)));
            }
            element.Add(control.DataBindings.Select(b => new XElement("Binding",
                new XAttribute("Property", b.PropertyName ?? ""), new XAttribute("Member", b.DataMember ?? ""),
                new XAttribute("Format", b.FormatString ?? ""))));
            element.Add(control.Controls.Select(c => ControlElement("Control", c)));
            return element;
        }

        public static void Load(XtraReport report, string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root == null || root.Name != "Report")
                throw new FormatException("Not a report layout: " + path);
            report.DataMember = (string)root.Attribute("DataMember") ?? "";
            int[] m = ((string)root.Attribute("Margins") ?? "100,100,100,100").Split(',').Select(int.Parse).ToArray();
            report.Margins = new Margins(m[0], m[1], m[2], m[3]);
            report.Version = (string)root.Attribute("Version") ?? "";
            report.ReportPrintOptions.DetailCountOnEmptyDataSource = (int?)root.Attribute("DetailCountOnEmptyDataSource") ?? 1;
            report.Parameters.Clear();
            foreach (XElement p in root.Elements("Parameter"))
                report.Parameters.Add(new Parameter { Name = (string)p.Attribute("Name"), Value = (string)p.Attribute("Value") });
            report.Bands.Clear();
            foreach (XElement b in root.Elements("Band"))
                report.Bands.Add((Band)ReadControl(b));
        }

        private static XRControl ReadControl(XElement e)
        {
            XRControl control = Create((string)e.Attribute("Type"));
            control.Name = (string)e.Attribute("Name");
            control.LocationFloat = new PointFloat(Float(e, "X"), Float(e, "Y"));
            control.SizeF = new SizeF(Float(e, "Width"), Float(e, "Height"));
            control.Text = (string)e.Attribute("Text") ?? "";
            control.Borders = Enum<BorderSide>(e, "Borders") ?? BorderSide.None;
            control.CanGrow = (bool?)e.Attribute("CanGrow") ?? true;
            string[] padding = ((string)e.Attribute("Padding") ?? "0,0,0,0,0").Split(',');
            control.Padding = new PaddingInfo(int.Parse(padding[0]), int.Parse(padding[1]), int.Parse(padding[2]),
                int.Parse(padding[3]), float.Parse(padding[4], Invariant));
            if (e.Attribute("Font") != null)
                control.Font = (Font)new FontConverter().ConvertFromInvariantString((string)e.Attribute("Font"));
            if (Enum<TextAlignment>(e, "TextAlignment") is TextAlignment alignment)
                control.TextAlignment = alignment;
            if (control is XRPictureBox picture)
                picture.Sizing = Enum<ImageSizeMode>(e, "Sizing") ?? ImageSizeMode.Normal;
            if (control is DetailBand detail)
            {
                MultiColumn multi = detail.MultiColumn;
                multi.Mode = Enum<MultiColumnMode>(e, "ColumnMode") ?? MultiColumnMode.None;
                multi.Layout = Enum<ColumnLayout>(e, "ColumnLayout") ?? ColumnLayout.DownThenAcross;
                multi.ColumnCount = (int?)e.Attribute("ColumnCount") ?? 1;
                multi.ColumnWidth = Float(e, "ColumnWidth");
                multi.ColumnSpacing = Float(e, "ColumnSpacing");
            }
            foreach (XElement b in e.Elements("Binding"))
                control.DataBindings.Add(new XRBinding((string)b.Attribute("Property"), null, (string)b.Attribute("Member"),
                    (string)b.Attribute("Format") ?? ""));
            foreach (XElement c in e.Elements("Control"))
                control.Controls.Add(ReadControl(c));
            return control;
        }

        private static XRControl Create(string type)
        {
            switch (type)
            {
                case nameof(DetailBand): return new DetailBand();
                case nameof(TopMarginBand): return new TopMarginBand();
                case nameof(BottomMarginBand): return new BottomMarginBand();
                case nameof(ReportHeaderBand): return new ReportHeaderBand();
                case nameof(ReportFooterBand): return new ReportFooterBand();
                case nameof(XRPanel): return new XRPanel();
                case nameof(XRLabel): return new XRLabel();
                case nameof(XRPictureBox): return new XRPictureBox();
                // Any type not listed here makes Load throw. Save writes whatever type name a
                // control has, so a layout is only readable if every control in it is one of these
                // bands or controls.
                default: throw new FormatException("Unknown report control type: " + type);
            }
        }

        private static string Number(float value) => value.ToString("R", Invariant);

        private static float Float(XElement e, string name) =>
            e.Attribute(name) == null ? 0F : float.Parse((string)e.Attribute(name), Invariant);

        private static T? Enum<T>(XElement e, string name) where T : struct =>
            e.Attribute(name) != null && System.Enum.TryParse((string)e.Attribute(name), out T value) ? value : (T?)null;
    }
}
