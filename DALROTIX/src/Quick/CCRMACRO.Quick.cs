/*
 * Holds one item's name, description, on-hand quantity and unit of measure for a report, with the
 * report type starting as NotSet.
 */
namespace DALROTIX.Quick
{
    public class ItemReportInfo
    {
        public enReportType RepType { get; set; }
        public string ItemName { get; set; }
        public string ItemDesc { get; set; }
        public double QuantityOnHand { get; set; }
        public string UnitOfMeasureUnit { get; set; }
        public ItemReportInfo()
        {
            // empty optional stuff
            RepType = enReportType.NotSet;
        }
    }
}
