// Typed DataSet Requirement, written from the code's use (no .xsd in the sources).
using System.ComponentModel;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Assembly requirements: one MasterData row per assembly asked for (keyed by ItemID) and
    /// RequiredData, the exploded items it needs, tied to their assembly through MasterItemID
    /// (relation MasterDataRequiredData, which the requirement grids show as their detail level).
    /// Shortage is negative when Available falls below Quantity; Build is the quantity to build.
    /// </summary>
    public class Requirement : DataSet
    {
        public Requirement() : base("Requirement")
        {
            // Both tables must be in Tables before the relation is built, because the MasterData
            // and RequiredData accessors look them up by name and return null until then.
            Tables.Add(new MasterDataDataTable());
            Tables.Add(new RequiredDataDataTable());
            // Passing false creates no unique or foreign-key constraint. MasterData therefore
            // accepts repeated ItemIDs, and RequiredData accepts a MasterItemID with no matching
            // assembly. The relation still lets a MasterData row reach its items through
            // GetChildRows.
            Relations.Add("MasterDataRequiredData", MasterData.Columns["ItemID"], RequiredData.Columns["MasterItemID"], false);
        }

        /// <summary>
        /// Each access looks the table up by the name its constructor passed to the base. The cast
        /// yields null if no table has that name, and throws only if a table of another type holds
        /// it.
        /// </summary>
        public MasterDataDataTable MasterData => (MasterDataDataTable)Tables["MasterData"];
        public RequiredDataDataTable RequiredData => (RequiredDataDataTable)Tables["RequiredData"];

        /// <summary>
        /// One row per assembly; the lambda given to the base wraps each DataRowBuilder in a
        /// MasterDataRow, so the rows this table makes are of that type.
        /// </summary>
        public class MasterDataDataTable : TypedTable<MasterDataRow>
        {
            // Item custom fields shown by the grids.
            public MasterDataDataTable() : base("MasterData", b => new MasterDataRow(b))
            {
                // Adds five string columns under the ItemOption prefix; MasterDataRow declares no
                // property for them, so they can be reached only by column name through the
                // DataRow indexer.
                AddColumns("ItemOption", typeof(string), 5);
            }

            public MasterDataRow NewMasterDataRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add throws if the row already belongs to this or another table; with no
            /// constraint on the relation, nothing here checks ItemID for repeats.
            /// </summary>
            public void AddMasterDataRow(MasterDataRow row) => Rows.Add(row);
        }

        public class MasterDataRow : TypedRow
        {
            /// <summary>
            /// Internal because a DataRowBuilder is supplied only by a DataTable, so rows are
            /// created through the table rather than constructed by callers.
            /// </summary>
            internal MasterDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Parent key of MasterDataRequiredData; Get and Set name no column, and the relation
            /// in the constructor finds columns called ItemID and MasterItemID, matching these
            /// property names.
            /// </summary>
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double Available { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// DefaultValue is System.ComponentModel metadata; the attribute by itself writes no
            /// 0.0 into the column.
            /// </summary>
            [DefaultValue(0.0)] public double Shortage { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public double ReorderPoint { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string ItemUOM { get => Get<string>(); set => Set(value); }
            public string ItemUOMBase { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Holds the exploded items, each tied to its assembly only through the MasterItemID value.
        /// </summary>
        public class RequiredDataDataTable : TypedTable<RequiredDataRow>
        {
            // Item custom fields shown by the grids.
            public RequiredDataDataTable() : base("RequiredData", b => new RequiredDataRow(b))
            {
                AddColumns("ItemOption", typeof(string), 5);
            }

            public RequiredDataRow NewRequiredDataRow() => NewTypedRow();

            public void AddRequiredDataRow(RequiredDataRow row) => Rows.Add(row);
        }

        public class RequiredDataRow : TypedRow
        {
            internal RequiredDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Child key of the relation; a row whose MasterItemID matches no MasterData.ItemID is
            /// still accepted and simply has no parent row.
            /// </summary>
            public string MasterItemID { get => Get<string>(); set => Set(value); }
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            public int LowLevel { get => Get<int>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double OriginalQty { get => Get<double>(); set => Set(value); }
            public double Available { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double Shortage { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Build carries the same DefaultValue metadata as Shortage and is a column of its own,
            /// not computed from Quantity or Available in this row.
            /// </summary>
            [DefaultValue(0.0)] public double Build { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public double ReorderPoint { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string ItemUOM { get => Get<string>(); set => Set(value); }
            public string ItemUOMBase { get => Get<string>(); set => Set(value); }
        }
    }
}
