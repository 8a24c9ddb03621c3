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

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "ItemData", "Item List",
                new MELMELIAReportLayout.ListColumn("Item", "FullName", 130F),
                new MELMELIAReportLayout.ListColumn("Description", "SalesDescription", 170F),
                new MELMELIAReportLayout.ListColumn("On Hand", "QuantityOnHand", 65F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On PO", "QuantityOnOrder", 65F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("On SO", "QuantityOnSalesOrder", 65F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Sold", "QuantitySold", 65F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Purchased", "QuantityPurchased", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Avg Cost", "AverageCost", 70F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Price", "SalesPrice", 50F, "{0:n2}"));
        }
    }
}
