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

        /// <summary>
        /// Binds to MasterData, and every figure column uses "{0:n2}", so a shortage of 4 prints as
        /// 4.00.
        /// </summary>
        private void InitializeComponent()
        {
            ReportListLayout.List(this, "MasterData", "Assemblies Required",
                new ReportListLayout.ListColumn("Assembly", "ItemID", 150F),
                new ReportListLayout.ListColumn("Description", "Description", 210F),
                new ReportListLayout.ListColumn("Required", "Quantity", 75F, "{0:n2}"),
                new ReportListLayout.ListColumn("Available", "Available", 75F, "{0:n2}"),
                new ReportListLayout.ListColumn("Shortage", "Shortage", 75F, "{0:n2}"),
                new ReportListLayout.ListColumn("On SO", "QuantityOnSO", 80F, "{0:n2}"),
                new ReportListLayout.ListColumn("On PO", "QuantityOnPO", 80F, "{0:n2}"));
        }
    }
}
