// Typed DataSet dtaWhereUsed, written from the code's use (no .xsd in the sources).
using System.ComponentModel;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Where used: one ComponentData row per component searched for, and one AssemblyData row per
    /// assembly that uses it (ComponentFullName, QuantityUsedInAssembly).
    /// </summary>
    public class dtaWhereUsed : DataSet
    {
        /// <summary>
        /// AssemblyData is added first, so it is Tables[0]; no relation joins the two tables, and
        /// an assembly row is matched to its component through ComponentFullName.
        /// </summary>
        public dtaWhereUsed() : base("dtaWhereUsed")
        {
            Tables.Add(new AssemblyDataDataTable());
            Tables.Add(new ComponentDataDataTable());
        }

        /// <summary>
        /// Both accessors look their table up by name on each call and return null if it is absent.
        /// </summary>
        public AssemblyDataDataTable AssemblyData => (AssemblyDataDataTable)Tables["AssemblyData"];
        public ComponentDataDataTable ComponentData => (ComponentDataDataTable)Tables["ComponentData"];

        /// <summary>
        /// One row per assembly–component pair: an assembly that uses two of the searched
        /// components appears twice, once under each ComponentFullName.
        /// </summary>
        public class AssemblyDataDataTable : TypedTable<AssemblyDataRow>
        {
            /// <summary>
            /// Calls no AddColumns: the ItemOption fields here are typed row properties with
            /// DefaultValue metadata.
            /// </summary>
            public AssemblyDataDataTable() : base("AssemblyData", b => new AssemblyDataRow(b)) { }

            public AssemblyDataRow NewAssemblyDataRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add throws if the row is already in a table; the same assembly can be added
            /// once per component it uses, since this method enforces no key.
            /// </summary>
            public void AddAssemblyDataRow(AssemblyDataRow row) => Rows.Add(row);
        }

        public class AssemblyDataRow : TypedRow
        {
            /// <summary>
            /// Internal because only a DataTable supplies a DataRowBuilder, so rows come from the
            /// table.
            /// </summary>
            internal AssemblyDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Names the searched component this assembly uses; it matches the ComponentFullName of
            /// a ComponentDataRow.
            /// </summary>
            public string ComponentFullName { get => Get<string>(); set => Set(value); }
            public string AssemblyFullName { get => Get<string>(); set => Set(value); }
            public double QuantityUsedInAssembly { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// From Type on, the columns match ComponentDataRow's item fields one for one.
            /// </summary>
            public string Type { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string Parent { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string SalesDescription { get => Get<string>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public string IncomeAccount { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string COGSAccount { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string AssetAccount { get => Get<string>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double QuantityOnOrder { get => Get<double>(); set => Set(value); }
            public double QuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// DefaultValue is metadata and stores nothing by itself; these five are the only
            /// properties in this row that carry one.
            /// </summary>
            [DefaultValue("")] public string ItemOption001 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption002 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption003 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption004 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption005 { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// One row per component searched for; this table makes nothing unique, so a component
        /// searched twice gives two rows.
        /// </summary>
        public class ComponentDataDataTable : TypedTable<ComponentDataRow>
        {
            public ComponentDataDataTable() : base("ComponentData", b => new ComponentDataRow(b)) { }

            public ComponentDataRow NewComponentDataRow() => NewTypedRow();

            /// <summary>
            /// Adds the row as given; it is not checked against AssemblyData rows that name the
            /// same ComponentFullName.
            /// </summary>
            public void AddComponentDataRow(ComponentDataRow row) => Rows.Add(row);
        }

        public class ComponentDataRow : TypedRow
        {
            /// <summary>
            /// Same DataRowBuilder rule as AssemblyDataRow.
            /// </summary>
            internal ComponentDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The value that AssemblyData rows repeat to point back at this component.
            /// </summary>
            public string ComponentFullName { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string Parent { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string SalesDescription { get => Get<string>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public string IncomeAccount { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string COGSAccount { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string AssetAccount { get => Get<string>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Stock figures for the component itself; this row holds no quantity-used figure,
            /// which is kept per assembly in AssemblyData.
            /// </summary>
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double QuantityOnOrder { get => Get<double>(); set => Set(value); }
            public double QuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Same five ItemOption properties as AssemblyDataRow, each with DefaultValue metadata
            /// that stores nothing by itself.
            /// </summary>
            [DefaultValue("")] public string ItemOption001 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption002 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption003 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption004 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption005 { get => Get<string>(); set => Set(value); }
        }
    }
}
