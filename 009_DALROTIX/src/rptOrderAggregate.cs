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

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "RequiredData", "Aggregate Requirements",
                new MELMELIAReportLayout.ListColumn("Item", "ItemID", 140F),
                new MELMELIAReportLayout.ListColumn("Description", "Description", 180F),
                new MELMELIAReportLayout.ListColumn("Type", "Type", 60F),
                new MELMELIAReportLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Available", "Available", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Net Buy", "NetBuy", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Vendor", "PreferredVendor", 90F));
        }
    }
}
