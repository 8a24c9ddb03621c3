// Typed DataSet dtaOrder, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// One order on screen: its OrderData row and a DetailData row per line (or per serial
    /// number); DetailParameter holds the number of labels the user asks for.
    /// </summary>
    public class dtaOrder : DataSet
    {
        /// <summary>
        /// Names the DataSet dtaOrder and adds OrderData, then DetailData. No DataRelation is set
        /// up, so detail rows are tied to their order only by the OrderID value each one carries.
        /// </summary>
        public dtaOrder() : base("dtaOrder")
        {
            Tables.Add(new OrderDataDataTable());
            Tables.Add(new DetailDataDataTable());
        }

        /// <summary>
        /// Both accessors find their table by the name its constructor passed to the base, and
        /// return null if that table is gone.
        /// </summary>
        public OrderDataDataTable OrderData => (OrderDataDataTable)Tables["OrderData"];
        public DetailDataDataTable DetailData => (DetailDataDataTable)Tables["DetailData"];

        public class OrderDataDataTable : TypedTable<OrderDataRow>
        {
            public OrderDataDataTable() : base("OrderData", b => new OrderDataRow(b)) { }

            /// <summary>
            /// Unlike the label tables, this table has no Add method of its own; a new row goes in
            /// through the Rows collection.
            /// </summary>
            public OrderDataRow NewOrderDataRow() => NewTypedRow();
        }

        public class OrderDataRow : TypedRow
        {
            internal OrderDataRow(DataRowBuilder builder) : base(builder) { }

            public string OrderID { get => Get<string>(); set => Set(value); }
        }

        public class DetailDataDataTable : TypedTable<DetailDataRow>
        {
            // Line and item custom fields shown by the grid.
            public DetailDataDataTable() : base("DetailData", b => new DetailDataRow(b))
            {
                // Called in the constructor, so the columns exist before any row is made. Each
                // call passes a name stem, a type and a count of 15. None of these columns has a
                // typed property on DetailDataRow, so code reaches them by column name.
                AddColumns("DetailOption", typeof(string), 15);
                AddColumns("DetailOptionNum", typeof(double), 15);
                AddColumns("ItemOption", typeof(string), 15);
                AddColumns("ItemOptionNum", typeof(double), 15);
            }

            /// <summary>
            /// Rows made here already have the custom-field columns, since those were added to the
            /// table before any row existed.
            /// </summary>
            public DetailDataRow NewDetailDataRow() => NewTypedRow();
        }

        public class DetailDataRow : TypedRow
        {
            /// <summary>
            /// Internal: only the table's factory builds this row.
            /// </summary>
            internal DetailDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// OrderID holds the same value as the OrderData row the line belongs to. DetailIndex
            /// and LineCount are separate integers, and nothing in this class derives one from the
            /// other.
            /// </summary>
            public string OrderID { get => Get<string>(); set => Set(value); }
            public int DetailIndex { get => Get<int>(); set => Set(value); }
            public int LineCount { get => Get<int>(); set => Set(value); }
            public string TxnID { get => Get<string>(); set => Set(value); }
            public string Item { get => Get<string>(); set => Set(value); }
            public string ItemParent { get => Get<string>(); set => Set(value); }
            public string ItemSubitem { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The quantity, backorder, pick and invoiced amounts are separate doubles. None is
            /// computed from another here, so whoever fills the row sets each one.
            /// </summary>
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double InvoiceBackorderQty { get => Get<double>(); set => Set(value); }
            public double QtyToPick { get => Get<double>(); set => Set(value); }
            public double QtyInvoiced { get => Get<double>(); set => Set(value); }
            public double Rate { get => Get<double>(); set => Set(value); }
            public double RatePercent { get => Get<double>(); set => Set(value); }
            public double Amount { get => Get<double>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string TaxFlag { get => Get<string>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string UOMSet { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The conversion factor is stored as a plain double beside UnitOfMeasure and UOMSet;
            /// this class applies it to no quantity.
            /// </summary>
            public double UnitOfMeasureConversion { get => Get<double>(); set => Set(value); }
            public DateTime ServiceDate { get => Get<DateTime>(); set => Set(value); }
            public string Other1 { get => Get<string>(); set => Set(value); }
            public string Other2 { get => Get<string>(); set => Set(value); }
            public string SerialNumber { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// DetailParameter is typed string, so a label count kept in it is text that a reader
            /// has to parse before using it as a number.
            /// </summary>
            public string DetailParameter { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// From here on, the row repeats the item's own record (type, active flag, prices,
            /// accounts and stock quantities) beside the line's values.
            /// </summary>
            public string ItemType { get => Get<string>(); set => Set(value); }
            public bool ItemIsActive { get => Get<bool>(); set => Set(value); }
            public string ItemManPartNumber { get => Get<string>(); set => Set(value); }
            public string ItemSalesDescription { get => Get<string>(); set => Set(value); }
            public double ItemSalesPrice { get => Get<double>(); set => Set(value); }
            public string ItemIncomeAccount { get => Get<string>(); set => Set(value); }
            public string ItemPurchaseDescription { get => Get<string>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string ItemCOGSAccount { get => Get<string>(); set => Set(value); }
            public string ItemPreferredVendor { get => Get<string>(); set => Set(value); }
            public string ItemAssetAccount { get => Get<string>(); set => Set(value); }
            public double ItemReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnHand { get => Get<double>(); set => Set(value); }
            public double ItemAverageCost { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnOrder { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
        }
    }
}
