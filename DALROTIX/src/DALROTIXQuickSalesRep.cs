// Typed DataSet DALROTIXQuickSalesRep, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The sales rep list: one SalesRepData row per rep.
    /// </summary>
    public class DALROTIXQuickSalesRep : DataSet
    {
        public DALROTIXQuickSalesRep() : base("DALROTIXQuickSalesRep")
        {
            Tables.Add(new SalesRepDataDataTable());
        }

        public SalesRepDataDataTable SalesRepData => (SalesRepDataDataTable)Tables["SalesRepData"];

        public class SalesRepDataDataTable : TypedTable<SalesRepDataRow>
        {
            public SalesRepDataDataTable() : base("SalesRepData", b => new SalesRepDataRow(b)) { }

            public SalesRepDataRow NewSalesRepDataRow() => NewTypedRow();
        }

        public class SalesRepDataRow : TypedRow
        {
            internal SalesRepDataRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get => Get<string>(); set => Set(value); }
            public string Initial { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
        }
    }
}
