namespace DALROTIX.Quick
{
    /// <summary>
    /// A report column to include (qbXML IncludeColumn).
    /// </summary>
    public enum enIncludeColumn
    {
        Action = 0,
        BalanceTotal = 1,
        Clr = 2,
        EntityNameAddress = 3,
        EntityNameCity = 4,
        EntityNameState = 5,
        EntityNameZip = 6,
        Memo = 7,
        Name = 8,
        SortName = 9,
        Subtotal = 10,
        TxnType = 11
    }
}
