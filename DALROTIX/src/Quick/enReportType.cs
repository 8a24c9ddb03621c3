namespace DALROTIX.Quick
{
    /// <summary>
    /// The QuickBooks report an ItemReportInfo comes from.
    /// </summary>
    public enum enReportType
    {
        NotSet = 0,
        InventoryStockStatus = 1,
        InventoryValuation = 2,
        PurchasesByItemSummary = 3,
        VendorSalesSummary = 4
    }
}
