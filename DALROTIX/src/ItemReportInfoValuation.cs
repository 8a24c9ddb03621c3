/*
 * Holds six valuation figures on top of the base item report data and computes none of them. The
 * constructor only marks the report type as inventory valuation.
 */
using System;

namespace DALROTIX
{
	/// <summary>
	/// extends the DALROTIX.Quick.ItemReportInfo to add inventory valuation values
	/// </summary>
	public class ItemReportInfoValuation : DALROTIX.Quick.ItemReportInfo
	{
		public double AverageCost { get; set; }
		public double ValueOnHand { get; set; }
		public double PercentOfTotalValue { get; set; }
		public double UnitPrice { get; set; }
		public double RetailValueOnHand { get; set; }
		public double PercentOfTotalRetail { get; set; }

		public ItemReportInfoValuation() : base()
		{
			this.RepType = Quick.enReportType.InventoryValuation;
		}
	}
}
