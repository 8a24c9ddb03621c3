using DALROTIX;
using DALROTIX.Quick;
namespace DALROTIX.Quick
{
	/// <summary>
	/// Fixed and PerItem each need extra price data, as their notes say; All needs none.
	/// </summary>
	public enum enPriceLevelType
	{
		/// <summary>
		/// applies to all items
		/// </summary>
		All,
		/// <summary>
		/// applies to all items at a fixed price, PriceLevelFixedPercentage or PriceLevelPerItemRet needed.
		/// </summary>
		Fixed,
		/// <summary>
		/// applies to some items at a fixed price, PriceLevelPercentage or PriceLevelPerItemRet needed
		/// </summary>
		PerItem
	}
}
