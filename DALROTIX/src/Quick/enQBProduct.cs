namespace DALROTIX.Quick
{
    /// <summary>
    /// QuickBooks editions in rank order (Session.ProductLevelOK). An object that any edition serves
    /// needs Pro, the lowest; the names for "any" are aliases of Pro.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enQBProduct
    {
        Any = Pro,
        All = Pro,
        QBProductAny = Pro,
        QBAny = Pro,
        qbAll = Pro,
        nNotSet = Pro,
        Pro = 0,
        QBNone = Pro,
        enProductUnknown = Pro,
        Premier = 1,
        enEnterprise = Enterprise,
        Enterprise = 2,
        QBPOS = 3
    }
}
