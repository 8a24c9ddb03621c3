// Typed DataSet MasterSalesData, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Order labels: one LabelData row per label to print, the order's fields (Order*) and the
    /// line's (Detail*); DetailLabelCount numbers the copies of a line ("1/3").
    /// </summary>
    public class MasterSalesData : DataSet
    {
        public MasterSalesData() : base("MasterSalesData")
        {
            Tables.Add(new LabelDataDataTable());
        }

        public LabelDataDataTable LabelData => (LabelDataDataTable)Tables["LabelData"];

        public class LabelDataDataTable : TypedTable<LabelDataRow>
        {
            public LabelDataDataTable() : base("LabelData", b => new LabelDataRow(b)) { }

            public LabelDataRow NewLabelDataRow() => NewTypedRow();

            public void AddLabelDataRow(LabelDataRow row) => Rows.Add(row);
        }

        public class LabelDataRow : TypedRow
        {
            internal LabelDataRow(DataRowBuilder builder) : base(builder) { }

            public string OrderID { get => Get<string>(); set => Set(value); }
            public string OrderRefNumber { get => Get<string>(); set => Set(value); }
            public DateTime OrderTransDate { get => Get<DateTime>(); set => Set(value); }
            public string OrderCustomerName { get => Get<string>(); set => Set(value); }
            public string OrderPONumber { get => Get<string>(); set => Set(value); }
            public int DetailLine { get => Get<int>(); set => Set(value); }
            public string DetailItemName { get => Get<string>(); set => Set(value); }
            public string DetailDescription { get => Get<string>(); set => Set(value); }
            public double DetailQuantity { get => Get<double>(); set => Set(value); }
            public string DetailSerialNumber { get => Get<string>(); set => Set(value); }
            public string DetailLabelCount { get => Get<string>(); set => Set(value); }
        }
    }
}
