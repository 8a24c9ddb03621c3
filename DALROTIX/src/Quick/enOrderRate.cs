namespace DALROTIX.Quick
{
    /// <summary>
    /// How a price is given: a rate, a percent, an amount, a price level, a fixed value, or not at all.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enOrderRate
    {
        RateByNull = nothing,
        nothing = 0,
        atRate = Rate,
        RateByRate = Rate,
        Rate = 1,
        fldCurrencyRate = Rate,
        atRatePercent = RatePercent,
        RateByPercent = RatePercent,
        DALROTIXPercent = RatePercent,
        RatePercent = 2,
        rtPercent = RatePercent,
        ortPercent = RatePercent,
        fldPercentRate = RatePercent,
        atAmount = Amount,
        Amount = 3,
        RateByAmount = Amount,
        DALROTIXAmount = Amount,
        PriceLevel = 4,
        atPriceLevel = PriceLevel,
        HardValue = 5
    }
}
