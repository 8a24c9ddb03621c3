// Typed DataSet DALROTIXQuickItemReceipt, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Item receipts and bills, one ItemReceiptData row per item line (ItemReceipt, Bill).
    /// </summary>
    public class DALROTIXQuickItemReceipt : DataSet
    {
        /// <summary>
        /// The dataset has one table only, added at construction.
        /// </summary>
        public DALROTIXQuickItemReceipt() : base("DALROTIXQuickItemReceipt")
        {
            Tables.Add(new ItemReceiptDataDataTable());
        }

        public ItemReceiptDataDataTable ItemReceiptData => (ItemReceiptDataDataTable)Tables["ItemReceiptData"];

        public class ItemReceiptDataDataTable : TypedTable<ItemReceiptDataRow>
        {
            /// <summary>
            /// This constructor adds no custom columns, unlike the order and item tables.
            /// </summary>
            public ItemReceiptDataDataTable() : base("ItemReceiptData", b => new ItemReceiptDataRow(b)) { }

            public ItemReceiptDataRow NewItemReceiptDataRow() => NewTypedRow();
        }

        public class ItemReceiptDataRow : TypedRow
        {
            internal ItemReceiptDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Header fields sit in the same table as the line fields. A transaction with three
            /// lines therefore holds its TxnID, Vendor and TotalAmount on each of its three rows.
            /// </summary>
            public string TxnID { get => Get<string>(); set => Set(value); }
            public int TxnNumber { get => Get<int>(); set => Set(value); }
            public string RefNumber { get => Get<string>(); set => Set(value); }
            public string Vendor { get => Get<string>(); set => Set(value); }
            public string APAccount { get => Get<string>(); set => Set(value); }
            public DateTime TransDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// TotalAmount and each line's Amount are separate columns. Nothing here sums the
            /// lines, so TotalAmount is not recomputed when a line changes.
            /// </summary>
            public double TotalAmount { get => Get<double>(); set => Set(value); }
            public string Memo { get => Get<string>(); set => Set(value); }
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string ItemDescription { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Quantity, Cost and Amount are stored independently, so Amount is not worked out as
            /// Quantity times Cost here.
            /// </summary>
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double Cost { get => Get<double>(); set => Set(value); }
            public double Amount { get => Get<double>(); set => Set(value); }
            public string Customer { get => Get<string>(); set => Set(value); }
            public string Class { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// BillableStatus is free text, and no set of allowed values is enforced here.
            /// </summary>
            public string BillableStatus { get => Get<string>(); set => Set(value); }
        }
    }
}
