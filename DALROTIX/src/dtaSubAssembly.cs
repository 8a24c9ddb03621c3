// Typed DataSet dtaSubAssembly, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Working table of Assembly: the quantity of each sub-assembly still on hand while an assembly
    /// is exploded.
    /// </summary>
    public class dtaSubAssembly : DataSet
    {
        public dtaSubAssembly() : base("dtaSubAssembly")
        {
            Tables.Add(new SubAssemblyDataTable());
        }

        public SubAssemblyDataTable SubAssembly => (SubAssemblyDataTable)Tables["SubAssembly"];

        public class SubAssemblyDataTable : TypedTable<SubAssemblyRow>
        {
            public SubAssemblyDataTable() : base("SubAssembly", b => new SubAssemblyRow(b)) { }

            public SubAssemblyRow NewSubAssemblyRow() => NewTypedRow();
        }

        public class SubAssemblyRow : TypedRow
        {
            internal SubAssemblyRow(DataRowBuilder builder) : base(builder) { }

            public string FullName { get => Get<string>(); set => Set(value); }
            public double QtyStart { get => Get<double>(); set => Set(value); }
            public double QtyRemain { get => Get<double>(); set => Set(value); }
        }
    }
}
