// Plain layout of report rptItemList, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptItemList : XtraReport
    {
        /// <summary>
        /// The item list (dtaItemReport.ItemData) with stock and period figures.
        /// </summary>
        public rptItemList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns bind to fields of the ItemData member, and "{0:n2}" prints the quantities, cost
        /// and price with two decimals, so 12.5 shows as 12.50.
        /// </summary>
        private void InitializeComponent()
        {
            ReportListLayout.List(this, "ItemData", "Item List",
                new ReportListLayout.ListColumn("Item", "FullName", 130F),
                new ReportListLayout.ListColumn("Description", "SalesDescription", 170F),
                new ReportListLayout.ListColumn("On Hand", "QuantityOnHand", 65F, "{0:n2}"),
                new ReportListLayout.ListColumn("On PO", "QuantityOnOrder", 65F, "{0:n2}"),
                new ReportListLayout.ListColumn("On SO", "QuantityOnSalesOrder", 65F, "{0:n2}"),
                new ReportListLayout.ListColumn("Sold", "QuantitySold", 65F, "{0:n2}"),
                new ReportListLayout.ListColumn("Purchased", "QuantityPurchased", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Avg Cost", "AverageCost", 70F, "{0:n2}"),
                new ReportListLayout.ListColumn("Price", "SalesPrice", 50F, "{0:n2}"));
        }
    }
}
