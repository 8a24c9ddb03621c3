namespace DALROTIX.Quick
{
    /// <summary>
    /// The qbXML TxnDelType of a transaction BaseFileObject.DeleteTransaction removes.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enTransactionType
    {
        AssemblyBuild = BuildAssembly,
        BuildAssembly = 0,
        InventoryAdjustment = 1,
        InventoryAdjust = InventoryAdjustment
    }
}
