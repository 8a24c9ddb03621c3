// Typed DataSet DALROTIXQuickItem, written from the code's use (no .xsd in the sources).
using System;
using System.ComponentModel;
using System.Data;

namespace DALROTIX.Quick
{
    /// <summary>
    /// The item list: one ItemData row per QuickBooks item (Item.ItemRow, DALROTIXDatasetItem).
    /// </summary>
    public class DALROTIXQuickItem : DataSet
    {
        /// <summary>
        /// The only table is added here, and the string passed to the base becomes the dataset
        /// name.
        /// </summary>
        public DALROTIXQuickItem() : base("DALROTIXQuickItem")
        {
            Tables.Add(new ItemDataDataTable());
        }

        /// <summary>
        /// Returns null if the table has been removed from Tables. The cast throws if a table of
        /// another type was stored under this name.
        /// </summary>
        public ItemDataDataTable ItemData => (ItemDataDataTable)Tables["ItemData"];

        public class ItemDataDataTable : TypedTable<ItemDataRow>
        {
            // Custom fields, written by name (Item.ItemRow); 001 to 005 are also typed below.
            public ItemDataDataTable() : base("ItemData", b => new ItemDataRow(b))
            {
                // With a count of 15, the text fields run from ItemOption001 to ItemOption015.
                // Only the first five also have typed properties, so 006 to 015 are reached by
                // column name.
                AddColumns("ItemOption", typeof(string), 15);
                // The number fields follow the same count, running from ItemOptionNum001 to
                // ItemOptionNum015.
                AddColumns("ItemOptionNum", typeof(double), 15);
            }

            public ItemDataRow NewItemDataRow() => NewTypedRow();
        }

        public class ItemDataRow : TypedRow
        {
            internal ItemDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ListID is plain text, and no primary key is declared in this file, so duplicate
            /// ListIDs are not rejected here.
            /// </summary>
            public string ListID { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// FullName, Name and Parent are independent columns; nothing here builds FullName from
            /// Parent and Name.
            /// </summary>
            public string FullName { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string Parent { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string SalesDescription { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string RateType { get => Get<string>(); set => Set(value); }
            public string IncomeAccount { get => Get<string>(); set => Set(value); }
            public string COGSAccount { get => Get<string>(); set => Set(value); }
            public string AssetAccount { get => Get<string>(); set => Set(value); }
            public DateTime TimeCreated { get => Get<DateTime>(); set => Set(value); }
            public DateTime TimeModified { get => Get<DateTime>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// The three quantities are stored separately, and none is computed from the others
            /// here.
            /// </summary>
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double QuantityOnOrder { get => Get<double>(); set => Set(value); }
            public double QuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// SalesPrice and the cost fields are separate doubles, so ItemCost, PurchaseCost and
            /// AverageCost may differ on one row.
            /// </summary>
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double PurchaseCost { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            // Custom fields an item may lack; InventoryReport copies all five unconditionally.
            [DefaultValue("")] public string ItemOption001 { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// DefaultValue on these properties is a component-model attribute, not the DataColumn
            /// default, so it does not change what a new row holds unless some code reads the
            /// attribute.
            /// </summary>
            [DefaultValue("")] public string ItemOption002 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption003 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption004 { get => Get<string>(); set => Set(value); }
            [DefaultValue("")] public string ItemOption005 { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The number defaults are written as 0.0, a double, so the attribute's value type
            /// matches the property.
            /// </summary>
            [DefaultValue(0.0)] public double ItemOptionNum001 { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double ItemOptionNum002 { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double ItemOptionNum003 { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double ItemOptionNum004 { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double ItemOptionNum005 { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The barcode is held as a byte array in its own column, the only binary field of an
            /// item.
            /// </summary>
            public byte[] BarCodeID { get => Get<byte[]>(); set => Set(value); }
        }
    }
}
