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
            ReportListLayout.List(this, "AssemblyData", "Where Used",
                new ReportListLayout.ListColumn("Component", "ComponentFullName", 160F),
                new ReportListLayout.ListColumn("Used in", "AssemblyFullName", 160F),
                new ReportListLayout.ListColumn("Qty", "QuantityUsedInAssembly", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Description", "SalesDescription", 200F),
                new ReportListLayout.ListColumn("On Hand", "QuantityOnHand", 80F, "{0:n2}"),
                new ReportListLayout.ListColumn("Active", "IsActive", 80F));
        }
    }
}
