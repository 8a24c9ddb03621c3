namespace DALROTIX.Quick
{
    /// <summary>
    /// A date range by name. The order follows DALROTIXDate's display names; the names are the qbXML
    /// date macros.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enDateOption
    {
        CustomDate = Custom,
        Custom = 0,
        All = 1,
        Today = 2,
        ThisWeek = 3,
        ThisWeekToDate = 4,
        ThisMonth = 5,
        ThisMonthToDate = 6,
        ThisCalendarQuarter = 7,
        ThisCalendarQuarterToDate = 8,
        ThisCalendarYear = 9,
        ThisCalendarYearToDate = 10,
        Yesterday = 11,
        LastWeek = 12,
        LastWeekToDate = 13,
        LastMonth = 14,
        LastMonthToDate = 15,
        LastCalendarQuarter = 16,
        LastCalendarQuarterToDate = 17,
        LastCalendarYear = 18,
        LastCalendarYearToDate = 19,
        ThisFiscalQuarter = 20,
        ThisFiscalQuarterToDate = 21,
        ThisFiscalYear = 22,
        ThisFiscalYearToDate = 23,
        LastFiscalQuarter = 24,
        LastFiscalQuarterToDate = 25,
        LastFiscalYear = 26,
        LastFiscalYearToDate = 27,
        NextWeek = 28,
        NextFourWeeks = 29,
        NextMonth = 30,
        NextCalendarQuarter = 31,
        NextCalendarYear = 32,
        NextFiscalQuarter = 33,
        NextFiscalYear = 34
    }
}
