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
            MELMELIAReportLayout.List(this, "_ComponentData_DoNotUse_", "Bill of Materials",
                new MELMELIAReportLayout.ListColumn("Assembly", "AssemblyItemFullName", 140F),
                new MELMELIAReportLayout.ListColumn("Level", "ComponentLevelText", 50F),
                new MELMELIAReportLayout.ListColumn("Item", "ItemFullName", 130F),
                new MELMELIAReportLayout.ListColumn("Description", "ItemSalesDescription", 190F),
                new MELMELIAReportLayout.ListColumn("Qty", "ComponentQuantity", 75F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Ext. Qty", "ComponentQuantityExtended", 85F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On Hand", "ItemQuantityOnHand", 80F, "{0:n2}"));
        }
    }
}
