// Plain layout of report rptItem, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptItem : XtraReport
    {
        /// <summary>
        /// The item list (DALROTIXQuickItem.ItemData) of the items picked for labels.
        /// </summary>
        public rptItem()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ReportListLayout.List(this, "ItemData", "Items",
                new ReportListLayout.ListColumn("Item", "FullName", 150F),
                new ReportListLayout.ListColumn("Description", "SalesDescription", 220F),
                new ReportListLayout.ListColumn("Mfr. Part", "ManPartNumber", 100F),
                new ReportListLayout.ListColumn("On Hand", "QuantityOnHand", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Price", "SalesPrice", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Avg Cost", "AverageCost", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Active", "IsActive", 50F));
        }
    }
}
