namespace DALROTIX
{
    /// <summary>
    /// How an order line's quantity or rate is worked out.
    /// </summary>
    public enum enCalculationType
    {
        Normal
    }
}
