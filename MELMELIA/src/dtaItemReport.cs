// Typed DataSet dtaItemReport, written from the code's use (no .xsd in the sources).
using System;
using System.ComponentModel;
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Item reports: ItemData, one row per item with its stock and period figures, and
    /// SalesByItemData, one row per sale line of an item.
    /// </summary>
    public class dtaItemReport : DataSet
    {
        /// <summary>
        /// Adds ItemData and SalesByItemData with no relation; sale lines connect to their item
        /// only through values both rows carry, such as ListID or FullName.
        /// </summary>
        public dtaItemReport() : base("dtaItemReport")
        {
            Tables.Add(new ItemDataDataTable());
            Tables.Add(new SalesByItemDataDataTable());
        }

        /// <summary>
        /// Looked up by name on each access and null if absent.
        /// </summary>
        public ItemDataDataTable ItemData => (ItemDataDataTable)Tables["ItemData"];
        public SalesByItemDataDataTable SalesByItemData => (SalesByItemDataDataTable)Tables["SalesByItemData"];

        public class ItemDataDataTable : TypedTable<ItemDataRow>
        {
            /// <summary>
            /// Calls no AddColumns: ItemOption001 to ItemOption005 and ItemOptionNum001 to
            /// ItemOptionNum005 are declared as row properties instead, five strings and five
            /// doubles.
            /// </summary>
            public ItemDataDataTable() : base("ItemData", b => new ItemDataRow(b)) { }

            public ItemDataRow NewItemDataRow() => NewTypedRow();

            /// <summary>
            /// Rows.Add throws if the row is already in a table; this method does not reject
            /// repeated ListIDs.
            /// </summary>
            public void AddItemDataRow(ItemDataRow row) => Rows.Add(row);
        }

        public class ItemDataRow : TypedRow
        {
            /// <summary>
            /// Internal because only a DataTable supplies a DataRowBuilder, so rows are created
            /// through the table.
            /// </summary>
            internal ItemDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ListID is also carried by SalesByItemDataRow and is the value to match when pairing
            /// an item with its sale lines.
            /// </summary>
            public string ListID { get => Get<string>(); set => Set(value); }
            public string FullName { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string Parent { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// TimeCreated and TimeModified are DateTime, a value type, so unlike the string
            /// properties these can never return null.
            /// </summary>
            public DateTime TimeCreated { get => Get<DateTime>(); set => Set(value); }
            public DateTime TimeModified { get => Get<DateTime>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string SalesTaxCode { get => Get<string>(); set => Set(value); }
            public string SalesDescription { get => Get<string>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public string RateType { get => Get<string>(); set => Set(value); }
            public string IncomeAccount { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public string COGSAccount { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string AssetAccount { get => Get<string>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double QuantityOnOrder { get => Get<double>(); set => Set(value); }
            public double QuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// DefaultValue records 0.0 as metadata only; AverageCost, QuantitySold and
            /// QuantityPurchased are the only ItemData columns that carry it.
            /// </summary>
            [DefaultValue(0.0)] public double AverageCost { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double QuantitySold { get => Get<double>(); set => Set(value); }
            [DefaultValue(0.0)] public double QuantityPurchased { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Five string custom fields with fixed names; the requirement sets build their
            /// ItemOption columns through AddColumns instead of properties.
            /// </summary>
            public string ItemOption001 { get => Get<string>(); set => Set(value); }
            public string ItemOption002 { get => Get<string>(); set => Set(value); }
            public string ItemOption003 { get => Get<string>(); set => Set(value); }
            public string ItemOption004 { get => Get<string>(); set => Set(value); }
            public string ItemOption005 { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Numeric companions to the string options, typed double and with no DefaultValue.
            /// </summary>
            public double ItemOptionNum001 { get => Get<double>(); set => Set(value); }
            public double ItemOptionNum002 { get => Get<double>(); set => Set(value); }
            public double ItemOptionNum003 { get => Get<double>(); set => Set(value); }
            public double ItemOptionNum004 { get => Get<double>(); set => Set(value); }
            public double ItemOptionNum005 { get => Get<double>(); set => Set(value); }
        }

        /// <summary>
        /// One row per sale line, so an item with many sales has many rows sharing its ListID.
        /// </summary>
        public class SalesByItemDataDataTable : TypedTable<SalesByItemDataRow>
        {
            public SalesByItemDataDataTable() : base("SalesByItemData", b => new SalesByItemDataRow(b)) { }

            public SalesByItemDataRow NewSalesByItemDataRow() => NewTypedRow();

            /// <summary>
            /// Adds the row as given; its ListID is not checked against ItemData.
            /// </summary>
            public void AddSalesByItemDataRow(SalesByItemDataRow row) => Rows.Add(row);
        }

        public class SalesByItemDataRow : TypedRow
        {
            /// <summary>
            /// Same DataRowBuilder rule as ItemDataRow.
            /// </summary>
            internal SalesByItemDataRow(DataRowBuilder builder) : base(builder) { }

            public string FullName { get => Get<string>(); set => Set(value); }
            public string ListID { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Cost, Quantity, SalesPrice, Amount and Balance are separate stored doubles; nothing
            /// in this row derives Amount from Quantity and SalesPrice.
            /// </summary>
            public double Cost { get => Get<double>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Date is a DateTime value type, so the property cannot return null.
            /// </summary>
            public DateTime Date { get => Get<DateTime>(); set => Set(value); }
            public string Reference { get => Get<string>(); set => Set(value); }
            public string Memo { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// NameCity, NameState and NameZip hold the city, state and zip that go with Name.
            /// </summary>
            public string NameCity { get => Get<string>(); set => Set(value); }
            public string NameState { get => Get<string>(); set => Set(value); }
            public string NameZip { get => Get<string>(); set => Set(value); }
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double Amount { get => Get<double>(); set => Set(value); }
            public double Balance { get => Get<double>(); set => Set(value); }
        }
    }
}
