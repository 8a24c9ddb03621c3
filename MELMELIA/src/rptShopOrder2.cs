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
            ReportListLayout.List(this, "ComponentTable", "Shop Order",
                new ReportListLayout.ListColumn("Build", "BuildRefNumber", 130F),
                new ReportListLayout.ListColumn("#", "BuildSequence", 30F),
                new ReportListLayout.ListColumn("Item", "ItemID", 150F),
                new ReportListLayout.ListColumn("Description", "Description", 220F),
                new ReportListLayout.ListColumn("Needed", "QuantityNeeded", 80F, "{0:n2}"),
                new ReportListLayout.ListColumn("On Hand", "QuantityOnHand", 80F, "{0:n2}"),
                new ReportListLayout.ListColumn("Type", "Type", 60F));
        }
    }
}
