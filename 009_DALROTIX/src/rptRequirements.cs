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

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "RequiredData", "Requirements",
                new MELMELIAReportLayout.ListColumn("Assembly", "MasterItemID", 130F),
                new MELMELIAReportLayout.ListColumn("Item", "ItemID", 130F),
                new MELMELIAReportLayout.ListColumn("Description", "Description", 170F),
                new MELMELIAReportLayout.ListColumn("Level", "LowLevel", 40F),
                new MELMELIAReportLayout.ListColumn("Required", "Quantity", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Available", "Available", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Shortage", "Shortage", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Build", "Build", 70F, "{0:n2}"));
        }
    }
}
