/*
 * Adds stock status quantities and a next delivery date to an item report row; the constructor
 * sets RepType to InventoryStockStatus, and the new values stay 0 and DateTime.MinValue until
 * assigned.
 */
using System;

namespace DALROTIX
{
	/// <summary>
	/// extends the DALROTIX.Quick.ItemReportInfo to add stock status values
	/// </summary>
	public class ItemReportInfoStockStatus : DALROTIX.Quick.ItemReportInfo
	{
		public double QuantityOnSalesOrder { get; set; }
		public double QuantityForAssemblies { get; set; }
		public double QuantityAvailable { get; set; }
		public double QuantityOnOrder { get; set; }
		public DateTime NextDelivery { get; set; }

		public ItemReportInfoStockStatus() : base()
		{
			this.RepType = Quick.enReportType.InventoryStockStatus;
		}
	}
}
