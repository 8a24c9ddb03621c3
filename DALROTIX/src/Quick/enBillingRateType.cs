namespace DALROTIX.Quick
{
    /// <summary>
    /// A billing rate for all items at a fixed rate, or per item.
    /// </summary>
    public enum enBillingRateType
    {
        Fixed = 0,
        PerItem = 1
    }
}
