namespace DALROTIX.Quick
{
    /// <summary>
    /// The class of a query: list, transaction, report or item. Filters check it against the kind they
    /// write; the other names callers use are aliases.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enObjectClass
    {
        Unknown = 0,
        Base = 1,
        enGeneric = Base,
        ObjectName = Base,
        List = 2,
        ListObject = List,
        ListObj = List,
        ocListObject = List,
        memlist = List,
        TxnObject = Transaction,
        Transaction = 3,
        transactionObject = Transaction,
        ocTransaction = Transaction,
        TXN = Transaction,
        qbOrderClass = Transaction,
        Report = 4,
        cItem = Item,
        ocItem = Item,
        Item = 5,
        enItem = Item,
        BuildAssembly = 6
    }
}
