/*
 * Holds one item's purchased quantity and amount for a purchases-by-item summary report, and sets
 * RepType when constructed.
 */
using System.Xml.XPath;

using DALROTIX.Quick;

namespace DALROTIX
{
    public class ItemReportInfoPurchases : ItemReportInfo
    {
        public double QuantityPurchased { get; set; }
        public double Amount { get; set; }

        public ItemReportInfoPurchases()
            : base()
        {
            base.RepType = enReportType.PurchasesByItemSummary;
        }
    }
}
