// Plain layout of report rptRequirements, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptRequirements : XtraReport
    {
        /// <summary>
        /// The items a Requirement needs (RequiredData), by assembly.
        /// </summary>
        public rptRequirements()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Assembly and Item columns come from MasterItemID and ItemID. LowLevel prints
        /// unformatted, while the four quantity columns use "{0:n2}".
        /// </summary>
        private void InitializeComponent()
        {
            ReportListLayout.List(this, "RequiredData", "Requirements",
                new ReportListLayout.ListColumn("Assembly", "MasterItemID", 130F),
                new ReportListLayout.ListColumn("Item", "ItemID", 130F),
                new ReportListLayout.ListColumn("Description", "Description", 170F),
                new ReportListLayout.ListColumn("Level", "LowLevel", 40F),
                new ReportListLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Available", "Available", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Build", "Build", 70F, "{0:n2}"));
        }
    }
}
