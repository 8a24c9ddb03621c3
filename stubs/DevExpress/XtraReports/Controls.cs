// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
// Report bands and controls: plain holders of layout values that ReportLayout reads.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        private TextAlignment? textAlignment;
        private Font font;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; } = new SizeF(100F, 23F);
        public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public PaddingInfo Padding { get; set; }
        public BorderSide Borders { get; set; }
        public bool CanGrow { get; set; } = true;
        public XRControlStylePriority StylePriority { get; } = new XRControlStylePriority();
        public XRControlCollection Controls { get; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public XRControl Parent { get; internal set; }

        /// <summary>Unless set on the control, taken from its parent (Top-left at the top).</summary>
        public TextAlignment TextAlignment
        {
            get => textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft;
            set => textAlignment = value;
        }

        internal bool TextAlignmentSet => textAlignment.HasValue;

        /// <summary>Unless set on the control, taken from its parent (Times New Roman 9.75 at the top).</summary>
        public Font Font
        {
            get => font ?? Parent?.Font ?? DefaultFont;
            set => font = value;
        }

        internal bool FontSet => font != null;

        internal static readonly Font DefaultFont = new Font("Times New Roman", 9.75F);
    }

    public class XRLabel : XRControl { }

    public class XRPanel : XRControl { }

    /// <summary>A picture: the image its "Image" binding gives for the row, drawn as Sizing says.</summary>
    public class XRPictureBox : XRControl
    {
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRControlStylePriority
    {
        public bool UseBorders { get; set; } = true;
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl owner;

        internal XRControlCollection(XRControl owner) { this.owner = owner; }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Binds a control property ("Text", or a picture box's "Image") to a column: "Table.Column" or "Column".</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, "") { }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings)
        {
            foreach (XRBinding binding in bindings)
                Add(binding);
        }
    }

    public abstract class Band : XRControl
    {
        /// <summary>
        /// A band here starts 0 wide, and its width can be set freely and is never tied to the
        /// page. In XtraReports a band takes its width from the report's page between the margins.
        /// </summary>
        protected Band() { SizeF = new SizeF(0F, 100F); }
    }

    public class DetailBand : Band
    {
        public MultiColumn MultiColumn { get; } = new MultiColumn();
    }

    public class TopMarginBand : Band { }

    public class BottomMarginBand : Band { }

    public class ReportHeaderBand : Band { }

    public class ReportFooterBand : Band { }

    public enum MultiColumnMode { None, UseColumnCount, UseColumnWidth }

    public class MultiColumn
    {
        public MultiColumnMode Mode { get; set; }
        public ColumnLayout Layout { get; set; }
        public int ColumnCount { get; set; } = 1;
        public float ColumnWidth { get; set; }
        public float ColumnSpacing { get; set; }
    }

    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands)
        {
            foreach (Band band in bands)
                Add(band);
        }
    }

    public class ReportPrintOptions
    {
        /// <summary>How many times the detail band prints when the report has no data source.</summary>
        public int DetailCountOnEmptyDataSource { get; set; } = 1;
    }
}
