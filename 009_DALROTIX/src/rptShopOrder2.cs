// Plain layout of report rptShopOrder2, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptShopOrder2 : XtraReport
    {
        /// <summary>
        /// A shop order from dtaBuild: the components of each build made (ComponentTable).
        /// </summary>
        public rptShopOrder2()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "ComponentTable", "Shop Order",
                new MELMELIAReportLayout.ListColumn("Build", "BuildRefNumber", 130F),
                new MELMELIAReportLayout.ListColumn("#", "BuildSequence", 30F),
                new MELMELIAReportLayout.ListColumn("Item", "ItemID", 150F),
                new MELMELIAReportLayout.ListColumn("Description", "Description", 220F),
                new MELMELIAReportLayout.ListColumn("Needed", "QuantityNeeded", 80F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On Hand", "QuantityOnHand", 80F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Type", "Type", 60F));
        }
    }
}
