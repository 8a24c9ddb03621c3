// Typed DataSet DALROTIXQuickInvoice, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Orders for printing and display: InvoiceData (one row per order), DetailData (its lines) and
    /// CustData (its customers), filled by Order, OrderDetail and Customer.
    /// </summary>
    public class DALROTIXQuickInvoice : DataSet
    {
        /// <summary>
        /// The string becomes the DataSetName. The three tables are added in this order, which
        /// fixes their positions in Tables. The properties below look tables up by name, so they do
        /// not depend on that order.
        /// </summary>
        public DALROTIXQuickInvoice() : base("DALROTIXQuickInvoice")
        {
            Tables.Add(new CustDataDataTable());
            Tables.Add(new DetailDataDataTable());
            Tables.Add(new InvoiceDataDataTable());
        }

        /// <summary>
        /// Each key must equal the name that table's constructor passes to its base. If a table is
        /// removed, the lookup returns null, and so does the property.
        /// </summary>
        public CustDataDataTable CustData => (CustDataDataTable)Tables["CustData"];
        public DetailDataDataTable DetailData => (DetailDataDataTable)Tables["DetailData"];
        public InvoiceDataDataTable InvoiceData => (InvoiceDataDataTable)Tables["InvoiceData"];

        /// <summary>
        /// The base receives the table name and a factory that wraps each DataRowBuilder in a
        /// CustDataRow, so rows this table creates come back typed.
        /// </summary>
        public class CustDataDataTable : TypedTable<CustDataRow>
        {
            // Customer custom fields, text and number, written by name (Customer.CustomerRow).
            public CustDataDataTable() : base("CustData", b => new CustDataRow(b))
            {
                // The third argument is how many custom columns of each prefix are added. The text
                // and number sets both get 12 here, against 15 for DetailData, so a customer has
                // fewer custom slots than a line.
                AddColumns("CustomerOption", typeof(string), 12);
                AddColumns("CustomerOptionNum", typeof(double), 12);
            }

            public CustDataRow NewCustDataRow() => NewTypedRow();
            /// <summary>
            /// Rows.Add throws if the row is already in this table or was made by another table, so
            /// each row from NewCustDataRow is added once, to this table only.
            /// </summary>
            public void AddCustDataRow(CustDataRow row) => Rows.Add(row);
        }

        public class CustDataRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot build a
            /// CustDataRow directly; rows come through the table's factory.
            /// </summary>
            internal CustDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Nothing in this file assigns Index, so its value is whatever the filling code sets.
            /// The same holds for the Index fields of DetailData and InvoiceData.
            /// </summary>
            public int Index { get => Get<int>(); set => Set(value); }
            public string CustomerName { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// CustomerName, Name and CompanyName are three separate text fields, and no rule here
            /// keeps them in step.
            /// </summary>
            public string Name { get => Get<string>(); set => Set(value); }
            public string AccountNumber { get => Get<string>(); set => Set(value); }
            public string CompanyName { get => Get<string>(); set => Set(value); }
            public string CreditCardNumber { get => Get<string>(); set => Set(value); }
            public string Email { get => Get<string>(); set => Set(value); }
            public string Cc { get => Get<string>(); set => Set(value); }
            public string FirstName { get => Get<string>(); set => Set(value); }
            public string LastName { get => Get<string>(); set => Set(value); }
            public string JobTitle { get => Get<string>(); set => Set(value); }
            public string PreferredPaymentMethod { get => Get<string>(); set => Set(value); }
            public string Salutation { get => Get<string>(); set => Set(value); }
            public string MiddleName { get => Get<string>(); set => Set(value); }
            public string Phone { get => Get<string>(); set => Set(value); }
            public string AltPhone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string Contact { get => Get<string>(); set => Set(value); }
            public string AltContact { get => Get<string>(); set => Set(value); }
            public string ResaleNumber { get => Get<string>(); set => Set(value); }
            public string Notes { get => Get<string>(); set => Set(value); }
            public string CustomerType { get => Get<string>(); set => Set(value); }
            public string Terms { get => Get<string>(); set => Set(value); }
            public string SalesRep { get => Get<string>(); set => Set(value); }
            public string ItemSalesTax { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string PriceLevel { get => Get<string>(); set => Set(value); }
            public string PreferredDeliveryMethod { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Balance and TotalBalance are stored separately with no expression, so changing one
            /// leaves the other unchanged.
            /// </summary>
            public double Balance { get => Get<double>(); set => Set(value); }
            public double TotalBalance { get => Get<double>(); set => Set(value); }
            public double CreditLimit { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The flag is its own column, not derived from CreditLimit, so a row may hold a
            /// CreditLimit of 0 with HasCreditLimit either true or false.
            /// </summary>
            public bool HasCreditLimit { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// The two address blocks are the only address fields on a customer row. Unlike
            /// InvoiceData, no numbered lines, city or postal code are kept.
            /// </summary>
            public string BillAddressBlock { get => Get<string>(); set => Set(value); }
            public string ShipAddressBlock { get => Get<string>(); set => Set(value); }
            public string Currency { get => Get<string>(); set => Set(value); }
            public string JobStatus { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The job dates are typed DateTime rather than DateTime?, so a missing date has no
            /// null form in the property type.
            /// </summary>
            public DateTime JobStartDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime JobProjectedEndDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime JobEndDate { get => Get<DateTime>(); set => Set(value); }
            public string JobDesc { get => Get<string>(); set => Set(value); }
            public string JobType { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Unlike CustData, this table offers no Add helper, so rows from NewDetailDataRow are
        /// added through Rows.Add.
        /// </summary>
        public class DetailDataDataTable : TypedTable<DetailDataRow>
        {
            // Line custom fields, text and number, written by name (OrderDetail.DetailRow).
            public DetailDataDataTable() : base("DetailData", b => new DetailDataRow(b))
            {
                // This table gets fifteen columns of each kind, the largest custom-field count in
                // this dataset.
                AddColumns("DetailOption", typeof(string), 15);
                AddColumns("DetailOptionNum", typeof(double), 15);
            }

            public DetailDataRow NewDetailDataRow() => NewTypedRow();
        }

        public class DetailDataRow : TypedRow
        {
            internal DetailDataRow(DataRowBuilder builder) : base(builder) { }

            public int Index { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// OrderID is the only field shared with InvoiceData. No relation, key or constraint is
            /// declared in this file, so nothing here rejects a line whose OrderID matches no order
            /// row.
            /// </summary>
            public string OrderID { get => Get<string>(); set => Set(value); }
            public string TxnID { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// ItemRef, ItemFullName, ItemName and ItemParent are independent text columns. None is
            /// computed from another, so changing ItemFullName leaves ItemName and ItemParent as
            /// they were.
            /// </summary>
            public string ItemRef { get => Get<string>(); set => Set(value); }
            public string ItemFullName { get => Get<string>(); set => Set(value); }
            public string ItemName { get => Get<string>(); set => Set(value); }
            public string ItemParent { get => Get<string>(); set => Set(value); }
            public string ItemType { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The quantities are separate stored doubles with no expression columns, so this table
            /// does not work out QtyToPick or InvoiceBackorderQty from Quantity and QtyInvoiced.
            /// </summary>
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double QtyInvoiced { get => Get<double>(); set => Set(value); }
            public double QtyToPick { get => Get<double>(); set => Set(value); }
            public double InvoiceBackorderQty { get => Get<double>(); set => Set(value); }
            public double InventoryQtyOnHand { get => Get<double>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string UOMSet { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The conversion factor is stored as given; this table does not rescale Quantity or
            /// Rate by it.
            /// </summary>
            public double UnitOfMeasureConversion { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Rate, RatePercent and Amount are independent, and Amount is not Quantity times Rate
            /// here. A line with Quantity 2 and Rate 5 keeps whatever Amount was set.
            /// </summary>
            public double Rate { get => Get<double>(); set => Set(value); }
            public double RatePercent { get => Get<double>(); set => Set(value); }
            public double Amount { get => Get<double>(); set => Set(value); }
            public double Freight { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The text forms sit beside the numeric Rate and Amount, and nothing here keeps the
            /// two forms in step.
            /// </summary>
            public string TextRate { get => Get<string>(); set => Set(value); }
            public string TextAmount { get => Get<string>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string TaxFlag { get => Get<string>(); set => Set(value); }
            public DateTime ServiceDate { get => Get<DateTime>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string Other1 { get => Get<string>(); set => Set(value); }
            public string Other2 { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// DetailParameter and the order's OrderParameter are plain text columns, and nothing
            /// here puts a rule on their content.
            /// </summary>
            public string DetailParameter { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// This is the line's own binary field, separate from the order row's Image.
            /// </summary>
            public byte[] Image { get => Get<byte[]>(); set => Set(value); }
        }

        /// <summary>
        /// Like DetailData, this table has no Add helper; rows go in through Rows.Add.
        /// </summary>
        public class InvoiceDataDataTable : TypedTable<InvoiceDataRow>
        {
            // Order custom fields, text and number, written by name (Order.OrderRow).
            public InvoiceDataDataTable() : base("InvoiceData", b => new InvoiceDataRow(b))
            {
                // This table gets twelve columns of each kind, matching CustData and fewer than
                // DetailData's fifteen.
                AddColumns("OrderOption", typeof(string), 12);
                AddColumns("OrderOptionNum", typeof(double), 12);
            }

            public InvoiceDataRow NewInvoiceDataRow() => NewTypedRow();
        }

        public class InvoiceDataRow : TypedRow
        {
            internal InvoiceDataRow(DataRowBuilder builder) : base(builder) { }

            public int Index { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// OrderID is the field DetailData rows share. No unique constraint is declared in this
            /// file, so two order rows may hold the same OrderID.
            /// </summary>
            public string OrderID { get => Get<string>(); set => Set(value); }
            public string OrderType { get => Get<string>(); set => Set(value); }
            public string OrderMessage { get => Get<string>(); set => Set(value); }
            public string RefNumber { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// EditSequence is kept as text, not a number, so any comparison on it is a string
            /// comparison.
            /// </summary>
            public string EditSequence { get => Get<string>(); set => Set(value); }
            public DateTime TimeCreated { get => Get<DateTime>(); set => Set(value); }
            public DateTime TimeModified { get => Get<DateTime>(); set => Set(value); }
            public DateTime TransDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// TxnNumber is typed int while RefNumber is a string, so the two hold different kinds
            /// of value.
            /// </summary>
            public int TxnNumber { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// The status flags are independent bools; for example, IsPaid is not derived from
            /// AmountOpen.
            /// </summary>
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public bool IsToBePrinted { get => Get<bool>(); set => Set(value); }
            public bool IsToBeEmailed { get => Get<bool>(); set => Set(value); }
            public bool IsPending { get => Get<bool>(); set => Set(value); }
            public bool IsPaid { get => Get<bool>(); set => Set(value); }
            public bool IsFinanceCharge { get => Get<bool>(); set => Set(value); }
            public bool IsFullyInvoiced { get => Get<bool>(); set => Set(value); }
            public bool IsManuallyClosed { get => Get<bool>(); set => Set(value); }
            public string PONumber { get => Get<string>(); set => Set(value); }
            public string FOB { get => Get<string>(); set => Set(value); }
            public string Memo { get => Get<string>(); set => Set(value); }
            public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime ShipDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime SuggestedDiscountDate { get => Get<DateTime>(); set => Set(value); }
            public double SuggestedDiscountAmount { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Each total is its own column with no expression, so changing Subtotal does not
            /// update SalesTaxTotal, AppliedAmount, AmountOpen or AmountTotal.
            /// </summary>
            public double Subtotal { get => Get<double>(); set => Set(value); }
            public double SalesTaxTotal { get => Get<double>(); set => Set(value); }
            public double AppliedAmount { get => Get<double>(); set => Set(value); }
            public double AmountOpen { get => Get<double>(); set => Set(value); }
            public double AmountTotal { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The order has its own Freight in addition to each line's Freight, and nothing here
            /// sums the lines into it.
            /// </summary>
            public double Freight { get => Get<double>(); set => Set(value); }
            public string CustomerFullName { get => Get<string>(); set => Set(value); }
            public string CustomerName { get => Get<string>(); set => Set(value); }
            public string Project { get => Get<string>(); set => Set(value); }
            public string ARAccount { get => Get<string>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            public string Template { get => Get<string>(); set => Set(value); }
            public string Terms { get => Get<string>(); set => Set(value); }
            public string SalesRep { get => Get<string>(); set => Set(value); }
            public string ShipMethod { get => Get<string>(); set => Set(value); }
            public string CustomerMsg { get => Get<string>(); set => Set(value); }
            public double CanTax1Total { get => Get<double>(); set => Set(value); }
            public double CanTax2Total { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// BillAddressBlock is kept apart from the numbered lines and the city, state, postal
            /// code and country, so editing BillAddress1 leaves the block unchanged. The ship
            /// address follows the same shape.
            /// </summary>
            public string BillAddress0 { get => Get<string>(); set => Set(value); }
            public string BillAddress1 { get => Get<string>(); set => Set(value); }
            public string BillAddress2 { get => Get<string>(); set => Set(value); }
            public string BillAddress3 { get => Get<string>(); set => Set(value); }
            public string BillAddress4 { get => Get<string>(); set => Set(value); }
            public string BillAddress5 { get => Get<string>(); set => Set(value); }
            public string BillCity { get => Get<string>(); set => Set(value); }
            public string BillState { get => Get<string>(); set => Set(value); }
            public string BillPostalCode { get => Get<string>(); set => Set(value); }
            public string BillCountry { get => Get<string>(); set => Set(value); }
            public string BillAddressBlock { get => Get<string>(); set => Set(value); }
            public string ShipAddress0 { get => Get<string>(); set => Set(value); }
            public string ShipAddress1 { get => Get<string>(); set => Set(value); }
            public string ShipAddress2 { get => Get<string>(); set => Set(value); }
            public string ShipAddress3 { get => Get<string>(); set => Set(value); }
            public string ShipAddress4 { get => Get<string>(); set => Set(value); }
            public string ShipAddress5 { get => Get<string>(); set => Set(value); }
            public string ShipCity { get => Get<string>(); set => Set(value); }
            public string ShipState { get => Get<string>(); set => Set(value); }
            public string ShipPostalCode { get => Get<string>(); set => Set(value); }
            public string ShipCountry { get => Get<string>(); set => Set(value); }
            public string ShipAddressBlock { get => Get<string>(); set => Set(value); }
            public string ItemSalesTax { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The percentage is a double next to the ItemSalesTax text, and neither value is
            /// checked against the other here.
            /// </summary>
            public double SalesTaxPercentage { get => Get<double>(); set => Set(value); }
            public string CustomerTaxCode { get => Get<string>(); set => Set(value); }
            public string CustomerSalesTaxCode { get => Get<string>(); set => Set(value); }
            public string Currency { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// ExchangeRate is stored as given; no amount in this table is converted by it.
            /// </summary>
            public double ExchangeRate { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// LinkedOrder is a single text field, so one order row records one link value.
            /// </summary>
            public string LinkedOrder { get => Get<string>(); set => Set(value); }
            public string Other { get => Get<string>(); set => Set(value); }
            public string OrderParameter { get => Get<string>(); set => Set(value); }
            public byte[] Image { get => Get<byte[]>(); set => Set(value); }
        }
    }
}
