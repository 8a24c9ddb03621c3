namespace DALROTIX.Quick
{
    /// <summary>
    /// The qbXML ListDelType of a list object (BaseFileObject.ListType); lists other than items carry
    /// the name of their enObjectType.
    /// </summary>
    public enum enListType
    {
        ItemInventoryAssembly = 0,
        ItemInventory = 1,
        ItemNonInventory = 2,
        ItemGroup = 3,
        ItemService = 4,
        ItemOtherCharge = 5,
        ItemFixedAsset = 6,
        ItemSubtotal = 7,
        ItemDiscount = 8,
        ItemPayment = 9,
        ItemSalesTax = 10,
        ItemSalesTaxGroup = 11,
        BillingRate = 12,
        Class = 13,
        Customer = 14,
        CustomerMsg = 15,
        CustomerType = 16,
        InventorySite = 17,
        PriceLevel = 18,
        SalesRep = 19,
        SalesTaxCode = 20,
        ShipMethod = 21,
        Vendor = 22,
        VendorType = 23
    }
}
