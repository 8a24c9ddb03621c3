namespace DALROTIX.Quick
{
    /// <summary>
    /// What a custom-field setting applies to: the customer, item or vendor, an order or its lines.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enQParmUserType
    {
        Customer = 0,
        Item = 1,
        Vendor = 2,
        Transaction = Order,
        Order = 3,
        qutCustomOrderField = Order,
        Detail = 4,
        Master = 5,
        Mapping = 6,
        Formatting = 7,
        CustomBuildMap = 8,
        CustomData = 9,
        enDataField = CustomData
    }
}
