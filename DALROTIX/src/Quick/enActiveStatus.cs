namespace DALROTIX.Quick
{
    /// <summary>
    /// Which list records a query returns (qbXML ActiveStatus).
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enActiveStatus
    {
        ActiveOnly = 0,
        ActiveStatus = ActiveOnly,
        InactiveOnly = 1,
        All = 2,
        ALL = All
    }
}
