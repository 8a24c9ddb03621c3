// Typed DataSet DALROTIXAssy, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// An assembly explosion. Explosion fills AssemblyData (one row per assembly) and
    /// _ComponentData_DoNotUse_ (one row per component); the older Assembly.AssyWalk fills
    /// MasterData (the top assembly) and AssyData (its component tree, shown by MELMELIADisplay).
    /// </summary>
    public class DALROTIXAssy : DataSet
    {
        /// <summary>
        /// Adds the four tables in a fixed order: the Explosion pair first, then the AssyWalk pair.
        /// No DataRelation or key ties any of them, so links between rows live only in the values
        /// the rows carry.
        /// </summary>
        public DALROTIXAssy() : base("DALROTIXAssy")
        {
            Tables.Add(new AssemblyDataDataTable());
            Tables.Add(new _ComponentData_DoNotUse_DataTable());
            Tables.Add(new MasterDataDataTable());
            Tables.Add(new AssyDataDataTable());
        }

        /// <summary>
        /// Each accessor finds its table by the name passed to that table's base constructor; a
        /// table missing from Tables comes back as null.
        /// </summary>
        public AssemblyDataDataTable AssemblyData => (AssemblyDataDataTable)Tables["AssemblyData"];
        /// <summary>
        /// The table name appears here as a literal string and again, separately, in the table's
        /// constructor, so the two must change together.
        /// </summary>
        public _ComponentData_DoNotUse_DataTable _ComponentData_DoNotUse_ =>
            (_ComponentData_DoNotUse_DataTable)Tables["_ComponentData_DoNotUse_"];
        public MasterDataDataTable MasterData => (MasterDataDataTable)Tables["MasterData"];
        public AssyDataDataTable AssyData => (AssyDataDataTable)Tables["AssyData"];

        public class AssemblyDataDataTable : TypedTable<AssemblyDataRow>
        {
            // Item custom fields, written by name (Explosion.Explode).
            public AssemblyDataDataTable() : base("AssemblyData", b => new AssemblyDataRow(b))
            {
                // Fifteen string columns from the stem ItemOption, added before any row exists.
                // Unlike the component table, this table gets no numeric ItemOptionNum columns and
                // no typed properties for these columns.
                AddColumns("ItemOption", typeof(string), 15);
            }

            /// <summary>
            /// Rows made here already carry the ItemOption columns, since the table had them before
            /// its first row.
            /// </summary>
            public AssemblyDataRow NewAssemblyDataRow() => NewTypedRow();
        }

        public class AssemblyDataRow : TypedRow
        {
            /// <summary>
            /// Internal, so rows come only from the table's factory lambda.
            /// </summary>
            internal AssemblyDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ItemFullName, ItemListID, ItemName and ItemParent each hold a separate string; this
            /// class keeps them as given and derives none from another.
            /// </summary>
            public string ItemFullName { get => Get<string>(); set => Set(value); }
            public string ItemListID { get => Get<string>(); set => Set(value); }
            public string ItemName { get => Get<string>(); set => Set(value); }
            public string ItemParent { get => Get<string>(); set => Set(value); }
            public string ItemType { get => Get<string>(); set => Set(value); }
            public string ItemClass { get => Get<string>(); set => Set(value); }
            public bool ItemIsActive { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// The stock and price figures are plain doubles set by whoever fills the row; none is
            /// computed here.
            /// </summary>
            public double ItemQuantityOnHand { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnPurchaseOrder { get => Get<double>(); set => Set(value); }
            public double ItemAverageCost { get => Get<double>(); set => Set(value); }
            public double ItemSalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double ItemReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public string ItemPreferredVendor { get => Get<string>(); set => Set(value); }
            public string ItemPurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ItemSalesDescription { get => Get<string>(); set => Set(value); }
            public string ItemManPartNumber { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The unit of measure and the base unit are stored as two separate strings, with no
            /// conversion factor beside them.
            /// </summary>
            public string ItemUnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string ItemUnitOfMeasureBase { get => Get<string>(); set => Set(value); }
            public string ItemSalesTaxCode { get => Get<string>(); set => Set(value); }
            public string ItemRateType { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The three account names close the row. The same Item fields, in the same order and
            /// with the same types, also appear on _ComponentData_DoNotUse_Row.
            /// </summary>
            public string ItemIncomeAccount { get => Get<string>(); set => Set(value); }
            public string ItemCOGSAccount { get => Get<string>(); set => Set(value); }
            public string ItemAssetAccount { get => Get<string>(); set => Set(value); }
        }

        public class _ComponentData_DoNotUse_DataTable : TypedTable<_ComponentData_DoNotUse_Row>
        {
            /// <summary>
            /// Unlike AssemblyData, this table adds no columns in its constructor; its custom
            /// fields are spelled out as typed properties on the row.
            /// </summary>
            public _ComponentData_DoNotUse_DataTable()
                : base("_ComponentData_DoNotUse_", b => new _ComponentData_DoNotUse_Row(b)) { }

            /// <summary>
            /// The table declares no Add method, so rows from here go into it through its Rows
            /// collection.
            /// </summary>
            public _ComponentData_DoNotUse_Row New_ComponentData_DoNotUse_Row() => NewTypedRow();
        }

        public class _ComponentData_DoNotUse_Row : TypedRow
        {
            /// <summary>
            /// Only the table's factory builds this row.
            /// </summary>
            internal _ComponentData_DoNotUse_Row(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// AssemblyItemFullName and AssenblySerial are plain strings with no key to
            /// AssemblyData, so any match with an assembly row rests on equal values.
            /// </summary>
            public string AssemblyItemFullName { get => Get<string>(); set => Set(value); }
            public string AssenblySerial { get => Get<string>(); set => Set(value); }
            public string ComponentSerial { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The level, the sequence and the level's text are held side by side. The row computes
            /// none of them from another, so whoever fills it keeps them in step.
            /// </summary>
            public int ComponentLevel { get => Get<int>(); set => Set(value); }
            public int ComponentSequence { get => Get<int>(); set => Set(value); }
            public string ComponentLevelText { get => Get<string>(); set => Set(value); }
            public string CompnentNote { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// ComponentQuantity and ComponentQuantityExtended are two stored doubles, with
            /// ItemYield beside them; no arithmetic between them happens in this class.
            /// </summary>
            public double ComponentQuantity { get => Get<double>(); set => Set(value); }
            public double ComponentQuantityExtended { get => Get<double>(); set => Set(value); }
            public double ItemYield { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// From here the component repeats the full item record used on AssemblyDataRow.
            /// </summary>
            public string ItemFullName { get => Get<string>(); set => Set(value); }
            public string ItemListID { get => Get<string>(); set => Set(value); }
            public string ItemName { get => Get<string>(); set => Set(value); }
            public string ItemParent { get => Get<string>(); set => Set(value); }
            public string ItemType { get => Get<string>(); set => Set(value); }
            public string ItemClass { get => Get<string>(); set => Set(value); }
            public bool ItemIsActive { get => Get<bool>(); set => Set(value); }
            public double ItemQuantityOnHand { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnSalesOrder { get => Get<double>(); set => Set(value); }
            public double ItemQuantityOnPurchaseOrder { get => Get<double>(); set => Set(value); }
            public double ItemAverageCost { get => Get<double>(); set => Set(value); }
            public double ItemSalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
            public double ItemReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public string ItemPreferredVendor { get => Get<string>(); set => Set(value); }
            public string ItemPurchaseDescription { get => Get<string>(); set => Set(value); }
            public string ItemSalesDescription { get => Get<string>(); set => Set(value); }
            public string ItemManPartNumber { get => Get<string>(); set => Set(value); }
            public string ItemUnitOfMeasure { get => Get<string>(); set => Set(value); }
            public string ItemUnitOfMeasureBase { get => Get<string>(); set => Set(value); }
            public string ItemSalesTaxCode { get => Get<string>(); set => Set(value); }
            public string ItemRateType { get => Get<string>(); set => Set(value); }
            public string ItemIncomeAccount { get => Get<string>(); set => Set(value); }
            public string ItemCOGSAccount { get => Get<string>(); set => Set(value); }
            public string ItemAssetAccount { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The custom fields come as fifteen string-and-number pairs, each a typed property,
            /// numbered 001 to 015 with three digits.
            /// </summary>
            public string ItemOption001 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum001 { get => Get<double>(); set => Set(value); }
            public string ItemOption002 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum002 { get => Get<double>(); set => Set(value); }
            public string ItemOption003 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum003 { get => Get<double>(); set => Set(value); }
            public string ItemOption004 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum004 { get => Get<double>(); set => Set(value); }
            public string ItemOption005 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum005 { get => Get<double>(); set => Set(value); }
            public string ItemOption006 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum006 { get => Get<double>(); set => Set(value); }
            public string ItemOption007 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum007 { get => Get<double>(); set => Set(value); }
            public string ItemOption008 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum008 { get => Get<double>(); set => Set(value); }
            public string ItemOption009 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum009 { get => Get<double>(); set => Set(value); }
            public string ItemOption010 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum010 { get => Get<double>(); set => Set(value); }
            public string ItemOption011 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum011 { get => Get<double>(); set => Set(value); }
            public string ItemOption012 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum012 { get => Get<double>(); set => Set(value); }
            public string ItemOption013 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum013 { get => Get<double>(); set => Set(value); }
            public string ItemOption014 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum014 { get => Get<double>(); set => Set(value); }
            public string ItemOption015 { get => Get<string>(); set => Set(value); }
            public double ItemOptionNum015 { get => Get<double>(); set => Set(value); }
        }

        public class MasterDataDataTable : TypedTable<MasterDataRow>
        {
            /// <summary>
            /// MasterData holds the top assembly's item fields and gets no custom-field columns.
            /// </summary>
            public MasterDataDataTable() : base("MasterData", b => new MasterDataRow(b)) { }

            public MasterDataRow NewMasterDataRow() => NewTypedRow();
        }

        public class MasterDataRow : TypedRow
        {
            internal MasterDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// AssyData has a MasterItemID column, but no relation to this ItemID is declared, so
            /// any tie between them rests on equal strings.
            /// </summary>
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The stock fields here use the short names QuantityOnPO and QuantityOnSO, where the
            /// Explosion tables use ItemQuantityOnPurchaseOrder and ItemQuantityOnSalesOrder.
            /// </summary>
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// ItemCost keeps its Item prefix, while the other fields here drop it.
            /// </summary>
            public double ItemCost { get => Get<double>(); set => Set(value); }
        }

        public class AssyDataDataTable : TypedTable<AssyDataRow>
        {
            // Item custom fields shown by MELMELIADisplay.
            public AssyDataDataTable() : base("AssyData", b => new AssyDataRow(b))
            {
                // Five string columns from the stem ItemOption, where AssemblyData gets fifteen.
                // They are added before any row exists and have no typed property on AssyDataRow.
                AddColumns("ItemOption", typeof(string), 5);
            }

            /// <summary>
            /// New rows come with the five ItemOption columns already in place.
            /// </summary>
            public AssyDataRow NewAssyDataRow() => NewTypedRow();
        }

        public class AssyDataRow : TypedRow
        {
            /// <summary>
            /// Internal; only the table's factory builds this row.
            /// </summary>
            internal AssyDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// MasterItemID, ParentID and ParentSerial are plain strings, and no key or relation
            /// between AssyData rows is declared. The tree's shape therefore lives only in these
            /// values together with Level.
            /// </summary>
            public string MasterItemID { get => Get<string>(); set => Set(value); }
            public string ItemID { get => Get<string>(); set => Set(value); }
            public string ParentID { get => Get<string>(); set => Set(value); }
            public string ItemSerial { get => Get<string>(); set => Set(value); }
            public string ParentSerial { get => Get<string>(); set => Set(value); }
            public int Level { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// LevelText sits beside the integer Level; this class does not build one from the
            /// other.
            /// </summary>
            public string LevelText { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Quantity and QuantityExtended are both stored; nothing here multiplies one into the
            /// other.
            /// </summary>
            public double Quantity { get => Get<double>(); set => Set(value); }
            public double QuantityExtended { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// From Description on, the row repeats MasterData's item fields under the same names,
            /// in the same order and with the same types.
            /// </summary>
            public string Description { get => Get<string>(); set => Set(value); }
            public string ManPartNumber { get => Get<string>(); set => Set(value); }
            public string PreferredVendor { get => Get<string>(); set => Set(value); }
            public string PurchaseDescription { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public double QuantityOnHand { get => Get<double>(); set => Set(value); }
            public double QuantityOnPO { get => Get<double>(); set => Set(value); }
            public double QuantityOnSO { get => Get<double>(); set => Set(value); }
            public double ReorderBuildPoint { get => Get<double>(); set => Set(value); }
            public double AverageCost { get => Get<double>(); set => Set(value); }
            public double SalesPrice { get => Get<double>(); set => Set(value); }
            public double ItemCost { get => Get<double>(); set => Set(value); }
        }
    }
}
