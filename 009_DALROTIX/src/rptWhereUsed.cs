// Plain layout of report rptWhereUsed, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptWhereUsed : XtraReport
    {
        /// <summary>
        /// Where used (dtaWhereUsed.AssemblyData): each component with the assemblies that use it.
        /// </summary>
        public rptWhereUsed()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "AssemblyData", "Where Used",
                new MELMELIAReportLayout.ListColumn("Component", "ComponentFullName", 160F),
                new MELMELIAReportLayout.ListColumn("Used in", "AssemblyFullName", 160F),
                new MELMELIAReportLayout.ListColumn("Qty", "QuantityUsedInAssembly", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Description", "SalesDescription", 200F),
                new MELMELIAReportLayout.ListColumn("On Hand", "QuantityOnHand", 80F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Active", "IsActive", 80F));
        }
    }
}
