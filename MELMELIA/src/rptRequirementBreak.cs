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
            ReportListLayout.List(this, "RequiredData", "Requirements by Assembly",
                new ReportListLayout.ListColumn("Assembly", "MasterItemID", 130F),
                new ReportListLayout.ListColumn("Item", "ItemID", 130F),
                new ReportListLayout.ListColumn("Description", "Description", 160F),
                new ReportListLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("On PO", "QuantityOnPO", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Vendor", "PreferredVendor", 120F));
        }
    }
}
