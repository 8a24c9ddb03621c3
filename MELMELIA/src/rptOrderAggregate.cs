// Plain layout of report rptOrderAggregate, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptOrderAggregate : XtraReport
    {
        /// <summary>
        /// A RequirementAggregate: the items needed over all orders (RequiredData).
        /// </summary>
        public rptOrderAggregate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds to RequiredData. Only the four quantity columns carry "{0:n2}", so 3 prints as
        /// 3.00, while Item, Type and Vendor print unformatted.
        /// </summary>
        private void InitializeComponent()
        {
            ReportListLayout.List(this, "RequiredData", "Aggregate Requirements",
                new ReportListLayout.ListColumn("Item", "ItemID", 140F),
                new ReportListLayout.ListColumn("Description", "Description", 180F),
                new ReportListLayout.ListColumn("Type", "Type", 60F),
                new ReportListLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Available", "Available", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Net Buy", "NetBuy", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Vendor", "PreferredVendor", 90F));
        }
    }
}
