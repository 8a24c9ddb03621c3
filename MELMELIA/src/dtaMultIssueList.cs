// Typed DataSet dtaMultIssueList, written from the code's use (no .xsd in the sources).
using System.ComponentModel;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The assemblies of the multiple-issue form: one AssyData row per assembly, with its stock
    /// figures and the quantities worked out from them (0 until set).
    /// </summary>
    public class dtaMultIssueList : DataSet
    {
        /// <summary>
        /// One table and no relation; dtaMultIssueList also becomes the root element name when the
        /// DataSet is written as XML.
        /// </summary>
        public dtaMultIssueList() : base("dtaMultIssueList")
        {
            Tables.Add(new AssyDataDataTable());
        }

        /// <summary>
        /// Looked up by name on each access; null if AssyData is not in Tables.
        /// </summary>
        public AssyDataDataTable AssyData => (AssyDataDataTable)Tables["AssyData"];

        public class AssyDataDataTable : TypedTable<AssyDataRow>
        {
            // Item custom fields shown by the grid.
            public AssyDataDataTable() : base("AssyData", b => new AssyDataRow(b))
            {
                // Adds five string columns under the ItemOption prefix; AssyDataRow declares no
                // property for them.
                AddColumns("ItemOption", typeof(string), 5);
            }

            public AssyDataRow NewAssyDataRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add throws if the row already belongs to a table; this method does not check
            /// ListID for repeats.
            /// </summary>
            public void AddAssyDataRow(AssyDataRow row) => Rows.Add(row);
        }

        public class AssyDataRow : TypedRow
        {
            /// <summary>
            /// Internal because only a DataTable supplies a DataRowBuilder, so rows come from the
            /// table.
            /// </summary>
            internal AssyDataRow(DataRowBuilder builder) : base(builder) { }

            public string ListID { get => Get<string>(); set => Set(value); }
            public string FullName { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string Parent { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string SalesDescription { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string IncomeAccount { get => Get<string>(); set => Set(value); }
            public string COGSAccount { get => Get<string>(); set => Set(value); }
            public string AssetAccount { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// PurchaseCost sits beside ItemCost and AverageCost; among these sets, only this row
            /// has it.
            /// </summary>
            public double PurchaseCost { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// OnHand, OnPurchaseOrder and OnSalesOrder are plain stored figures with no
            /// DefaultValue, while OnPendingBuild and the quantities after it carry 0.0 defaults.
            /// </summary>
            public double OnHand { get => Get<double>(); set => Set(value); }
            public double OnPurchaseOrder { get => Get<double>(); set => Set(value); }
            public double OnSalesOrder { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// DefaultValue is System.ComponentModel metadata; the attribute by itself writes
            /// nothing to the column.
            /// </summary>
            [DefaultValue(0.0)] public double OnPendingBuild { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double QtyRequired { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double QtyCanBuild { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// QtyRequired, QtyCanBuild, QtyToBuild, NetAvailable and QtyShort are separate
            /// columns; none of them is computed inside this row from the stock figures above.
            /// </summary>
            [DefaultValue(0.0)] public double QtyToBuild { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double NetAvailable { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double QtyShort { get => Get<double>(); set => Set(value); }
        }
    }
}
