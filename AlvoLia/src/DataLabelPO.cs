// Typed DataSet DataLabelPO, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Purchase order labels: one LabelData row per label, with the order's and the line's fields,
    /// their custom fields and the item's barcode image.
    /// </summary>
    public class DataLabelPO : DataSet
    {
        /// <summary>
        /// Builds the DataSet under the name DataLabelPO, with its single LabelData table in place
        /// from the start.
        /// </summary>
        public DataLabelPO() : base("DataLabelPO")
        {
            Tables.Add(new LabelDataDataTable());
        }

        /// <summary>
        /// Finds the table by the name its constructor gave it; a missing table comes back as null,
        /// not as an exception.
        /// </summary>
        public LabelDataDataTable LabelData => (LabelDataDataTable)Tables["LabelData"];

        public class LabelDataDataTable : TypedTable<LabelDataRow>
        {
            /// <summary>
            /// Supplies the row factory: every DataRowBuilder the table gets becomes a LabelDataRow
            /// of this nested class, not the invoice form's class of the same name.
            /// </summary>
            public LabelDataDataTable() : base("LabelData", b => new LabelDataRow(b)) { }

            public LabelDataRow NewLabelDataRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add rejects a row that is already in a table, so each row from NewLabelDataRow
            /// is added once.
            /// </summary>
            public void AddLabelDataRow(LabelDataRow row) => Rows.Add(row);
        }

        public class LabelDataRow : TypedRow
        {
            /// <summary>
            /// Reachable only inside the assembly; other callers make rows with NewLabelDataRow.
            /// </summary>
            internal LabelDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Fields go through the base's Get and Set. Unlike the invoice label, this row has
            /// ExpectedDate and Vendor but no ship date, customer, class, PO number or account. Its
            /// line carries both Description and ItemDescription, and both Cost and Price.
            /// </summary>
            public string RefNumber { get => Get<string>(); set => Set(value); }
            public DateTime OrderDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime ExpectedDate { get => Get<DateTime>(); set => Set(value); }
            public string Vendor { get => Get<string>(); set => Set(value); }
            public string OrderCustomField00 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField01 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField02 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField03 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField04 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField05 { get => Get<string>(); set => Set(value); }
            public string OrderCustomField06 { get => Get<string>(); set => Set(value); }
            public int Line { get => Get<int>(); set => Set(value); }
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string ItemDescription { get => Get<string>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double Cost { get => Get<double>(); set => Set(value); }
            public double Price { get => Get<double>(); set => Set(value); }
            public string DetailCustomField00 { get => Get<string>(); set => Set(value); }
            public string DetailCustomField01 { get => Get<string>(); set => Set(value); }
            public string DetailCustomField02 { get => Get<string>(); set => Set(value); }
            public string DetailCustomField03 { get => Get<string>(); set => Set(value); }
            public string DetailCustomField04 { get => Get<string>(); set => Set(value); }
            public byte[] BarCodeLabelID { get => Get<byte[]>(); set => Set(value); }
        }
    }
}
