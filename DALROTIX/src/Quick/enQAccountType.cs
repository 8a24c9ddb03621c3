namespace DALROTIX.Quick
{
    /// <summary>
    /// An account type for an account filter (qbXML AccountType).
    /// </summary>
    public enum enQAccountType
    {
        AccountsPayable = 0,
        AccountsReceivable = 1,
        Bank = 2,
        CostOfGoodsSold = 3,
        CreditCard = 4,
        Equity = 5,
        Expense = 6,
        FixedAsset = 7,
        Income = 8,
        LongTermLiability = 9,
        NonPosting = 10,
        OtherAsset = 11,
        OtherCurrentAsset = 12,
        OtherCurrentLiability = 13,
        OtherExpense = 14,
        OtherIncome = 15
    }
}
