// Typed DataSet dtaBuild, written from the code's use (no .xsd in the sources).
using System;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Assembly builds made: one BuildTable row per build and one ComponentTable row per component
    /// it used, both keyed by the build's BuildRefNumber.
    /// </summary>
    public class dtaBuild : DataSet
    {
        /// <summary>
        /// Adds the two tables with no DataRelation between them, so a build's components are found
        /// by matching ComponentTable.BuildRefNumber to BuildTable.BuildRefNumber.
        /// </summary>
        public dtaBuild() : base("dtaBuild")
        {
            Tables.Add(new BuildTableDataTable());
            Tables.Add(new ComponentTableDataTable());
        }

        /// <summary>
        /// Looked up by name on every access and null if the table is absent; each name must equal
        /// the one passed to that table's constructor.
        /// </summary>
        public BuildTableDataTable BuildTable => (BuildTableDataTable)Tables["BuildTable"];
        public ComponentTableDataTable ComponentTable => (ComponentTableDataTable)Tables["ComponentTable"];

        public class BuildTableDataTable : TypedTable<BuildTableRow>
        {
            /// <summary>
            /// No extra columns: unlike the requirement sets, this table adds no ItemOption
            /// columns.
            /// </summary>
            public BuildTableDataTable() : base("BuildTable", b => new BuildTableRow(b)) { }

            public BuildTableRow NewBuildTableRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add throws if the row already belongs to a table; this method adds no
            /// uniqueness check on BuildRefNumber.
            /// </summary>
            public void AddBuildTableRow(BuildTableRow row) => Rows.Add(row);
        }

        public class BuildTableRow : TypedRow
        {
            /// <summary>
            /// Internal because only a DataTable supplies a DataRowBuilder, so rows are created by
            /// the table rather than constructed directly.
            /// </summary>
            internal BuildTableRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The build's key; ComponentTable rows holding the same value are its components.
            /// </summary>
            public string BuildRefNumber { get => Get<string>(); set => Set(value); }
            public string AssemblyItemID { get => Get<string>(); set => Set(value); }
            public DateTime BuildDate { get => Get<DateTime>(); set => Set(value); }
            public string Memo { get => Get<string>(); set => Set(value); }
            public bool IsPending { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// QuantityToBuild and QuantityCanBuild are distinct stored columns; neither is
            /// computed here from the stock figures that follow.
            /// </summary>
            public double QuantityToBuild { get => Get<double>(); set => Set(value); }
            public double QuantityCanBuild { get => Get<double>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double QuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
        }

        /// <summary>
        /// One row per component used; the same ItemID can recur across builds, told apart by
        /// BuildRefNumber.
        /// </summary>
        public class ComponentTableDataTable : TypedTable<ComponentTableRow>
        {
            public ComponentTableDataTable() : base("ComponentTable", b => new ComponentTableRow(b)) { }

            public ComponentTableRow NewComponentTableRow() => NewTypedRow();

            /// <summary>
            /// Adds the row as given; BuildRefNumber is not checked against BuildTable, so a
            /// component can name a build that has no row.
            /// </summary>
            public void AddComponentTableRow(ComponentTableRow row) => Rows.Add(row);
        }

        public class ComponentTableRow : TypedRow
        {
            internal ComponentTableRow(DataRowBuilder builder) : base(builder) { }

            public string BuildRefNumber { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// An integer column kept beside BuildRefNumber, so the components of one build can be
            /// ordered by it.
            /// </summary>
            public int BuildSequence { get => Get<int>(); set => Set(value); }
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// QuantityNeeded is stored beside the stock counts that follow; no column here holds
            /// their difference.
            /// </summary>
            public double QuantityNeeded { get => Get<double>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
        }
    }
}
