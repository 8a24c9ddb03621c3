// Plain layout of report rptRequirementBreak, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptRequirementBreak : XtraReport
    {
        /// <summary>
        /// The items a Requirement needs (RequiredData), by assembly, with where to get them.
        /// </summary>
        public rptRequirementBreak()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "RequiredData", "Requirements by Assembly",
                new MELMELIAReportLayout.ListColumn("Assembly", "MasterItemID", 130F),
                new MELMELIAReportLayout.ListColumn("Item", "ItemID", 130F),
                new MELMELIAReportLayout.ListColumn("Description", "Description", 160F),
                new MELMELIAReportLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On PO", "QuantityOnPO", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Vendor", "PreferredVendor", 120F));
        }
    }
}
