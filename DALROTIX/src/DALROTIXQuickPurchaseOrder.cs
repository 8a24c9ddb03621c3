// Typed DataSet DALROTIXQuickPurchaseOrder, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Purchase orders for printing and display: PurchaseData (one row per order) and DetailData
    /// (its lines).
    /// </summary>
    public class DALROTIXQuickPurchaseOrder : DataSet
    {
        /// <summary>
        /// DetailData is added before PurchaseData, which fixes their positions in Tables. The
        /// properties look tables up by name, so lookups by name are unaffected by the order.
        /// </summary>
        public DALROTIXQuickPurchaseOrder() : base("DALROTIXQuickPurchaseOrder")
        {
            Tables.Add(new DetailDataDataTable());
            Tables.Add(new PurchaseDataDataTable());
        }

        /// <summary>
        /// These nested DetailData types are distinct from DALROTIXQuickInvoice's DetailData types.
        /// A row of one cannot be cast to the other even where the fields match.
        /// </summary>
        public DetailDataDataTable DetailData => (DetailDataDataTable)Tables["DetailData"];
        public PurchaseDataDataTable PurchaseData => (PurchaseDataDataTable)Tables["PurchaseData"];

        public class DetailDataDataTable : TypedTable<DetailDataRow>
        {
            // Line custom fields, written by name (PurchaseOrderDetail.DetailRow).
            public DetailDataDataTable() : base("DetailData", b => new DetailDataRow(b))
            {
                // Only text custom fields are added here, 15 of them; unlike the sales-order
                // lines, there is no number set.
                AddColumns("DetailOption", typeof(string), 15);
            }

            /// <summary>
            /// This table offers no Add helper. Rows go in through Rows.Add, which throws if a row
            /// belongs to another table or is already in this one.
            /// </summary>
            public DetailDataRow NewDetailDataRow() => NewTypedRow();
        }

        public class DetailDataRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal, so rows are created only through the table's factory
            /// from inside this assembly.
            /// </summary>
            internal DetailDataRow(DataRowBuilder builder) : base(builder) { }

            public int Index { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// OrderID is the field shared with PurchaseData. No relation or constraint is declared
            /// here, so a line whose OrderID matches no order row is not rejected.
            /// </summary>
            public string OrderID { get => Get<string>(); set => Set(value); }
            public string TxnID { get => Get<string>(); set => Set(value); }
            public string ItemRef { get => Get<string>(); set => Set(value); }
            public string ItemType { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// This line uses the name ManufacturerPartNumber where the invoice and item rows use
            /// ManPartNumber, so code that copies between them cannot match the columns by name.
            /// </summary>
            public string ManufacturerPartNumber { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string UOMSet { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Rate and Amount are separate doubles, and Amount is not Quantity times Rate here. A
            /// line with Quantity 4 and Rate 2.5 keeps whatever Amount was set, not 10 unless 10 is
            /// assigned.
            /// </summary>
            public double Rate { get => Get<double>(); set => Set(value); }
            public double Amount { get => Get<double>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            public string Customer { get => Get<string>(); set => Set(value); }
            public DateTime ServiceDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// QtyReceived is stored apart from Quantity; nothing here compares them or sets
            /// IsManuallyClosed from them.
            /// </summary>
            public double QtyReceived { get => Get<double>(); set => Set(value); }
            public bool IsManuallyClosed { get => Get<bool>(); set => Set(value); }
            public string Other1 { get => Get<string>(); set => Set(value); }
            public string Other2 { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Like DetailData, this table has no Add helper; rows go through Rows.Add.
        /// </summary>
        public class PurchaseDataDataTable : TypedTable<PurchaseDataRow>
        {
            // Order custom fields, written by name (PurchaseOrder.AddOrderToDataSet).
            public PurchaseDataDataTable() : base("PurchaseData", b => new PurchaseDataRow(b))
            {
                // This table gets twelve text custom fields and no number set, matching the text
                // count of the sales-order table.
                AddColumns("OrderOption", typeof(string), 12);
            }

            public PurchaseDataRow NewPurchaseDataRow() => NewTypedRow();
        }

        public class PurchaseDataRow : TypedRow
        {
            internal PurchaseDataRow(DataRowBuilder builder) : base(builder) { }

            public int Index { get => Get<int>(); set => Set(value); }
            public string OrderID { get => Get<string>(); set => Set(value); }
            public string OrderType { get => Get<string>(); set => Set(value); }
            public string RefNumber { get => Get<string>(); set => Set(value); }
            public string EditSequence { get => Get<string>(); set => Set(value); }
            public DateTime TimeCreated { get => Get<DateTime>(); set => Set(value); }
            public DateTime TimeModified { get => Get<DateTime>(); set => Set(value); }
            public DateTime TransDate { get => Get<DateTime>(); set => Set(value); }
            public int TxnNumber { get => Get<int>(); set => Set(value); }
            public string Vendor { get => Get<string>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            public string ShipToEntity { get => Get<string>(); set => Set(value); }
            public string Template { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The vendor and ship addresses each have six numbered lines, a city, state, postal
            /// code, country and a block. The block is its own column, so editing VendorAddress1
            /// leaves VendorAddressBlock unchanged.
            /// </summary>
            public string VendorAddress0 { get => Get<string>(); set => Set(value); }
            public string VendorAddress1 { get => Get<string>(); set => Set(value); }
            public string VendorAddress2 { get => Get<string>(); set => Set(value); }
            public string VendorAddress3 { get => Get<string>(); set => Set(value); }
            public string VendorAddress4 { get => Get<string>(); set => Set(value); }
            public string VendorAddress5 { get => Get<string>(); set => Set(value); }
            public string VendorCity { get => Get<string>(); set => Set(value); }
            public string VendorState { get => Get<string>(); set => Set(value); }
            public string VendorPostalCode { get => Get<string>(); set => Set(value); }
            public string VendorCountry { get => Get<string>(); set => Set(value); }
            public string VendorAddressBlock { get => Get<string>(); set => Set(value); }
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
            public string Terms { get => Get<string>(); set => Set(value); }
            public string ShipMethod { get => Get<string>(); set => Set(value); }
            public string FOB { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// DueDate and ExpectedDate are separate non-nullable DateTime properties, and neither
            /// is derived from TransDate or Terms here.
            /// </summary>
            public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime ExpectedDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// TotalAmount is stored as given and is not the sum of the lines' Amount in this
            /// table.
            /// </summary>
            public double TotalAmount { get => Get<double>(); set => Set(value); }
            public bool IsToBePrinted { get => Get<bool>(); set => Set(value); }
            public bool IsManuallyClosed { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// IsFullyReceived is its own flag, not computed from the lines' QtyReceived and
            /// Quantity. It sits beside IsManuallyClosed with no rule linking the two.
            /// </summary>
            public bool IsFullyReceived { get => Get<bool>(); set => Set(value); }
            public string Memo { get => Get<string>(); set => Set(value); }
            public string VendorMsg { get => Get<string>(); set => Set(value); }
        }
    }
}
