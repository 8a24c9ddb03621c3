namespace DALROTIX.Quick
{
    /// <summary>
    /// The kind of a Filter: the element Filter.AppendRequest writes. The other names callers use for
    /// the same condition are aliases.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enFilterType
    {
        None = NoSelection,
        First = NoSelection,
        NoSelection = 0,
        CBItemFilter = Execute,
        Execute = 1,
        Active = ActiveStatus,
        ActiveStatus = 2,
        IsActive = ActiveStatus,
        ftListID = ListID,
        ListID = 3,
        Name = FullName,
        EQUALS = FullName,
        Equal = FullName,
        FullName = 4,
        tEquals = FullName,
        enEquals = FullName,
        EntityFullName = 5,
        EntityFullNameWithChildren = 6,
        EntityListID = 7,
        QuickbooksTxnID = TxnID,
        TxnID = 8,
        equal = RefNumber,
        RefNumberEqual = RefNumber,
        RefNumber = 9,
        enDocNumber = RefNumber,
        eftByRefNumberFull = RefNumber,
        DateModified = ModifiedDateRange,
        ModifiedDateRange = 10,
        TxnDateRange = 11,
        DateRange = TxnDateRange,
        TxnDateRangeMacro = 12,
        Date = TxnDateRangeMacro,
        DateMacro = TxnDateRangeMacro,
        DateModifiedDescriptor = TxnDateRangeMacro,
        ReportPeriod = 13,
        ReportDateMacro = 14,
        UserDateRange = ReportDateMacro,
        ReportBasis = 15,
        ReportActivity = 16,
        ReportItemFilterFullName = 17,
        ReportEntityFullName = 18,
        ReportEntityFullNameWithChildren = 19,
        ReportAccount = 20,
        ReportIncludeColumn = 21,
        IncludeLineItems = 22,
        Read = IncludeLineItems,
        ShowDetail = IncludeLineItems,
        txnType = IncludeLineItems,
        IncludeLinkedTxns = 23,
        AccountType = 24,
        TemplateType = 25,
        IncludeRetElement = 26,
        includeRetElement = IncludeRetElement,
        Guid = 27,
        EstimateActiveOnly = 28
    }
}
