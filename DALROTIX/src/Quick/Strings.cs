/*
 * Gives, as string constants, the qbXML names used to build and read price level and discount item
 * messages. They cover the request names (ending Rq), the response names (Rs), the add and modify
 * payload elements, the returned records (Ret) and the field names. Name, ListID, EditSequence and
 * IsActive repeat values that BaseAppDefinitions also defines. The two sets are separate
 * constants, so a change to one does not carry over to the other.
 */
namespace DALROTIX.Quick
{
    /// <summary>
    /// qbXML element names (and the FixedPercentage price level type) used by the price level and
    /// discount item classes.
    /// </summary>
    public static class Strings
    {
        public const string AccountRef = "AccountRef";
        /// <summary>
        /// The value equals the name of the CustomPrice column in the PriceLevelDetail row of
        /// dtaPriceLevel.
        /// </summary>
        public const string CustomPrice = "CustomPrice";
        public const string CustomPricePercent = "CustomPricePercent";
        public const string DiscountRate = "DiscountRate";
        public const string DiscountRatePercent = "DiscountRatePercent";
        public const string EditSequence = "EditSequence";
        /// <summary>
        /// The PriceLevel row of dtaPriceLevel holds its level type in the string column Type, so
        /// this value can be compared with that column directly.
        /// </summary>
        public const string FixedPercentage = "FixedPercentage";
        public const string FullName = "FullName";
        public const string IsActive = "IsActive";
        public const string ItemDesc = "ItemDesc";
        public const string ItemDiscountAdd = "ItemDiscountAdd";
        public const string ItemDiscountMod = "ItemDiscountMod";
        public const string ItemRef = "ItemRef";
        public const string ListID = "ListID";
        public const string Name = "Name";
        public const string ParentRef = "ParentRef";
        public const string PriceLevelAdd = "PriceLevelAdd";
        public const string PriceLevelAddRq = "PriceLevelAddRq";
        public const string PriceLevelAddRs = "PriceLevelAddRs";
        public const string PriceLevelFixedPercentage = "PriceLevelFixedPercentage";
        public const string PriceLevelMod = "PriceLevelMod";
        public const string PriceLevelModRq = "PriceLevelModRq";
        public const string PriceLevelModRs = "PriceLevelModRs";
        /// <summary>
        /// PriceLevelPerItem has its own returned form, PriceLevelPerItemRet, next to the
        /// PriceLevelRet of the level itself.
        /// </summary>
        public const string PriceLevelPerItem = "PriceLevelPerItem";
        public const string PriceLevelPerItemRet = "PriceLevelPerItemRet";
        public const string PriceLevelQueryRq = "PriceLevelQueryRq";
        public const string PriceLevelQueryRs = "PriceLevelQueryRs";
        public const string PriceLevelRet = "PriceLevelRet";
        public const string PriceLevelType = "PriceLevelType";
        public const string SalesTaxCodeRef = "SalesTaxCodeRef";
        public const string TimeCreated = "TimeCreated";
        public const string TimeModified = "TimeModified";
    }
}
