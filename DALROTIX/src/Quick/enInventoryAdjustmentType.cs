namespace DALROTIX.Quick
{
    /// <summary>
    /// What an inventory adjustment line gives: the new quantity (QtyOnly, the quantity alone, as
    /// the yield adjustment gives it), the quantity difference, or the new value.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enInventoryAdjustmentType
    {
        NotSet = 0,
        QtyOnly = QuantityNew,
        QuantityNew = 1,
        QuantityDifference = 2,
        ValueNew = 3
    }
}
