/*
 * Describes one line of a vendor sales summary report: quantity sold, COGS, amount and average
 * price, with the report type fixed in the constructor.
 */
namespace DALROTIX
{
    public class ItemReportInfoSales : Quick.ItemReportInfo
    {
        public double QuantitySold { get; set; }
        public double COGS { get; set; }
        public double Amount { get; set; }
        public double AveragePrice { get; set; }
        public ItemReportInfoSales()
        {
            RepType = Quick.enReportType.VendorSalesSummary;
        }
    }
}
