// Typed DataSet RequirementAggregate, written from the code's use (no .xsd in the sources).
using System.ComponentModel;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Requirements summed over all orders: one RequiredData row per item.
    /// </summary>
    public class RequirementAggregate : DataSet
    {
        /// <summary>
        /// Unlike Requirement, this set holds one table and no relation: its rows carry no
        /// MasterItemID, so nothing ties them back to an assembly.
        /// </summary>
        public RequirementAggregate() : base("RequirementAggregate")
        {
            Tables.Add(new RequiredDataDataTable());
        }

        /// <summary>
        /// Looked up by name on each access; returns null if the table is no longer in Tables.
        /// </summary>
        public RequiredDataDataTable RequiredData => (RequiredDataDataTable)Tables["RequiredData"];

        /// <summary>
        /// Shares its name with Requirement.RequiredDataDataTable but is a separate nested type, so
        /// a row of one cannot be added to the other; values pass between them only by copying.
        /// </summary>
        public class RequiredDataDataTable : TypedTable<RequiredDataRow>
        {
            // Item custom fields shown by the aggregate grid.
            public RequiredDataDataTable() : base("RequiredData", b => new RequiredDataRow(b))
            {
                // The same five ItemOption string columns as Requirement, again with no row
                // property for them.
                AddColumns("ItemOption", typeof(string), 5);
            }

            public RequiredDataRow NewRequiredDataRow() => NewTypedRow();

            public void AddRequiredDataRow(RequiredDataRow row) => Rows.Add(row);
        }

        public class RequiredDataRow : TypedRow
        {
            internal RequiredDataRow(DataRowBuilder builder) : base(builder) { }

            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            public int LowLevel { get => Get<int>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double OriginalQty { get => Get<double>(); set => Set(value); }
            public double Available { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double Shortage { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double Build { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// NetBuy exists only in this aggregate row; like Shortage and Build its default is
            /// metadata only.
            /// </summary>
            [DefaultValue(0.0)] public double NetBuy { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// This row has ReorderBuildPoint but no ReorderPoint, unlike
            /// Requirement.RequiredDataRow.
            /// </summary>
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string ItemUOM { get => Get<string>(); set => Set(value); }
            public string ItemUOMBase { get => Get<string>(); set => Set(value); }
        }
    }
}
