using System;
using System.Data;
using System.Linq;
using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// Order lines for the label screens: fills the rows of dtaOrder from an order's lines, with the
	/// line's item taken from the company item list.
	/// </summary>
	public class OrderManage
	{
		/// <summary>
		/// The company item list, set by the root and refreshed by the label screens.
		/// </summary>
		public static DALROTIXDatasetItem ItemData { get; set; }

		/// <summary>
		/// A new DetailData row for the line, numbered lineNo; the caller adds it to the table.
		/// </summary>
		public static dtaOrder.DetailDataRow DetailRow(dtaOrder dsOrder, OrderDetail detail, int lineNo)
		{
			dtaOrder.DetailDataRow detailRow = dsOrder.DetailData.NewDetailDataRow();
			detailRow.OrderID = detail.OrderID;
			detailRow.DetailIndex = lineNo;
			detailRow.TxnID = detail.ID;
			detailRow.Item = detail.ItemRefName;
			string itemName;
			string parent;
			CCRQConvert.NameSplitItem(detail.ItemRefName, out itemName, out parent);
			detailRow.ItemSubitem = itemName;
			detailRow.ItemParent = parent;
			detailRow.Description = detail.Description;
			detailRow.Quantity = detail.Quantity;
			detailRow.InvoiceBackorderQty = detail.QuantityBackOrder;
			detailRow.QtyToPick = detail.QuantityToPick;
			detailRow.QtyInvoiced = detail.QuantityInvoiced;
			detailRow.Rate = detail.Rate;
			detailRow.RatePercent = detail.RatePercent;
			detailRow.Amount = detail.Amount;
			detailRow.Class = detail.Class;
			detailRow.SalesTaxCode = detail.SalesTaxCode;
			if (DALROTIXDatasetSalesTaxCode.Taxable(detail.SalesTaxCode))
			{
				detailRow.TaxFlag = "T";
			}
			detailRow.UnitOfMeasure = detail.UOM;
			detailRow.UOMSet = detail.UOMSet;
			detailRow.UnitOfMeasureConversion = UnitOfMeasure.ConversionFactor(detail.UOMSet, detail.UOM);
			detailRow.ServiceDate = detail.ServiceDate;
			detailRow.Other1 = detail.Other1;
			detailRow.Other2 = detail.Other2;
			detailRow.SerialNumber = detail.SerialNumber;
			detailRow.DetailParameter = detail.DetailParameter;

			// The line's custom fields, as the order's field maps name them (DetailOption001 ...).
			ParmletQValue[] parmlets = detail.GetCustomFieldMaps();
			if (parmlets != null)
			{
				foreach (ParmletQValue parm in parmlets)
				{
					if (parm.OptionType == enQParmUserType.Detail)
					{
						string fieldValue = detail.getField(parm.mapClassification());
						detailRow[parm.OptionValue] = fieldValue;
						detailRow[parm.OptionValueNumeric] = DALROTIXConvert.Double(fieldValue);
					}
				}
			}

			// The item's columns go to the Item* columns of the line (Type to ItemType, ItemOption001
			// to ItemOption001, ...).
			if (ItemData != null && ItemData.Data != null)
			{
				DALROTIXQuickItem.ItemDataRow itemRow = ItemData.Data.ItemData.FirstOrDefault(row => row.FullName == detail.ItemRefName);
				if (itemRow != null)
				{
					foreach (DataColumn column in itemRow.Table.Columns)
					{
						string name = column.ColumnName.StartsWith("Item") ? column.ColumnName : "Item" + column.ColumnName;
						if (dsOrder.DetailData.Columns.Contains(name))
						{
							detailRow[name] = itemRow[column];
						}
					}
				}
			}
			return detailRow;
		}
	}
}
