namespace DALROTIX.Quick
{
    /// <summary>
    /// The kind of a form template (qbXML TemplateType); All keeps every kind.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enTemplateType
    {
        All = 0,
        BuildAssembly = 1,
        CreditMemo = 2,
        Estimate = 3,
        Invoice = 4,
        xInvoice = Invoice,
        PurchaseOrder = 5,
        SalesOrder = 6,
        SalesReceipt = 7
    }
}
