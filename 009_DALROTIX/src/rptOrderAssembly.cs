// Plain layout of report rptOrderAssembly, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptOrderAssembly : XtraReport
    {
        /// <summary>
        /// The assemblies a Requirement asks for (MasterData).
        /// </summary>
        public rptOrderAssembly()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "MasterData", "Assemblies Required",
                new MELMELIAReportLayout.ListColumn("Assembly", "ItemID", 150F),
                new MELMELIAReportLayout.ListColumn("Description", "Description", 210F),
                new MELMELIAReportLayout.ListColumn("Required", "Quantity", 75F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Available", "Available", 75F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Shortage", "Shortage", 75F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On SO", "QuantityOnSO", 80F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On PO", "QuantityOnPO", 80F, "{0:n2}"));
        }
    }
}
