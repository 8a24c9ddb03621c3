// Typed DataSet DALROTIXQuickField, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX.Quick
{
    /// <summary>
    /// The custom field definitions: one FieldData row per field and owner object type
    /// (QuickField).
    /// </summary>
    public class DALROTIXQuickField : DataSet
    {
        public DALROTIXQuickField() : base("DALROTIXQuickField")
        {
            Tables.Add(new FieldDataDataTable());
        }

        public FieldDataDataTable FieldData => (FieldDataDataTable)Tables["FieldData"];

        public class FieldDataDataTable : TypedTable<FieldDataRow>
        {
            public FieldDataDataTable() : base("FieldData", b => new FieldDataRow(b)) { }

            public FieldDataRow NewFieldDataRow() => NewTypedRow();
            public void AddFieldDataRow(FieldDataRow row) => Rows.Add(row);
        }

        public class FieldDataRow : TypedRow
        {
            internal FieldDataRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get => Get<string>(); set => Set(value); }
            public string Owner { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            public string ObjectType { get => Get<string>(); set => Set(value); }
        }
    }
}
