// Plain layout of report rptMultiLevelBOM, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptMultiLevelBOM : XtraReport
    {
        /// <summary>
        /// A bill of materials from a DALROTIXAssy explosion: one line a component, with its level.
        /// </summary>
        public rptMultiLevelBOM()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ReportListLayout.List(this, "_ComponentData_DoNotUse_", "Bill of Materials",
                new ReportListLayout.ListColumn("Assembly", "AssemblyItemFullName", 140F),
                new ReportListLayout.ListColumn("Level", "ComponentLevelText", 50F),
                new ReportListLayout.ListColumn("Item", "ItemFullName", 130F),
                new ReportListLayout.ListColumn("Description", "ItemSalesDescription", 190F),
                new ReportListLayout.ListColumn("Qty", "ComponentQuantity", 75F, "{0:n2}"),
                new ReportListLayout.ListColumn("Ext. Qty", "ComponentQuantityExtended", 85F, "{0:n2}"),
                new ReportListLayout.ListColumn("On Hand", "ItemQuantityOnHand", 80F, "{0:n2}"));
        }
    }
}
