// Typed DataSet dtaPriceLevel, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX.Quick
{
    /// <summary>
    /// The price levels: PriceLevel (one row per level) and PriceLevelDetail (the per-item prices
    /// of a level, linked by Name).
    /// </summary>
    public class dtaPriceLevel : DataSet
    {
        /// <summary>
        /// Both tables are added at construction, so every instance has them. No DataRelation or
        /// constraint is added here. The link by Name between a detail row and its level rests only
        /// on matching strings, so a detail row whose Name matches no level is not refused.
        /// </summary>
        public dtaPriceLevel() : base("dtaPriceLevel")
        {
            Tables.Add(new PriceLevelDataTable());
            Tables.Add(new PriceLevelDetailDataTable());
        }

        /// <summary>
        /// Both properties look their table up by the name given to its base constructor. A
        /// mismatch gives null rather than an error.
        /// </summary>
        public PriceLevelDataTable PriceLevel => (PriceLevelDataTable)Tables["PriceLevel"];
        public PriceLevelDetailDataTable PriceLevelDetail => (PriceLevelDetailDataTable)Tables["PriceLevelDetail"];

        public class PriceLevelDataTable : TypedTable<PriceLevelRow>
        {
            public PriceLevelDataTable() : base("PriceLevel", b => new PriceLevelRow(b)) { }

            public PriceLevelRow NewPriceLevelRow() => NewTypedRow();
            /// <summary>
            /// Appends through Rows.Add, so the usual DataTable rules apply; for example, adding a
            /// row that already belongs to a table throws.
            /// </summary>
            public void AddPriceLevelRow(PriceLevelRow row) => Rows.Add(row);
        }

        public class PriceLevelRow : TypedRow
        {
            internal PriceLevelRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get => Get<string>(); set => Set(value); }
            public string Type { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Percentage sits beside Type and is read together with it.
            /// </summary>
            public double Percentage { get => Get<double>(); set => Set(value); }
        }

        public class PriceLevelDetailDataTable : TypedTable<PriceLevelDetailRow>
        {
            public PriceLevelDetailDataTable() : base("PriceLevelDetail", b => new PriceLevelDetailRow(b)) { }

            public PriceLevelDetailRow NewPriceLevelDetailRow() => NewTypedRow();
            public void AddPriceLevelDetailRow(PriceLevelDetailRow row) => Rows.Add(row);
        }

        public class PriceLevelDetailRow : TypedRow
        {
            internal PriceLevelDetailRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get => Get<string>(); set => Set(value); }
            public string Item { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Name repeats the level's name on each of its item rows. For example, two items
            /// priced under one level give two detail rows with the same Name and different Item
            /// values.
            /// </summary>
            public double CustomPrice { get => Get<double>(); set => Set(value); }
        }
    }
}
