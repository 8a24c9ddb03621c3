using System;
using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// Builds the order labels: finds an order and adds a LabelData row to Database for each label,
	/// with the order's fields and those of the line it is for.
	/// </summary>
	public class MasterOrderManage : OrderManage
	{
		private AlvoLiaParmCommon companyParm;

		public MasterOrderManage(AlvoLiaParmCommon inParm)
		{
			companyParm = inParm;
			Database = new MasterSalesData();
		}

		/// <summary>
		/// The labels built so far, one row a label.
		/// </summary>
		public MasterSalesData Database { get; private set; }

		/// <summary>
		/// The order last found, with its lines.
		/// </summary>
		public Order currentOrder { get; private set; }

		/// <summary>
		/// Reads the order of the given type with its lines and custom fields; false when there is
		/// no such order.
		/// </summary>
		public bool FindOrder(enObjectType orderType, string orderID)
		{
			Session session = companyParm.CurrentSession;
			switch (orderType)
			{
				case enObjectType.Estimate:
					currentOrder = new Estimate(session);
					break;
				case enObjectType.SalesOrder:
					currentOrder = new SalesOrder(session);
					break;
				case enObjectType.Invoice:
					currentOrder = new Invoice(session);
					break;
				case enObjectType.CreditMemo:
					currentOrder = new CreditMemo(session);
					break;
				case enObjectType.SalesReceipt:
					currentOrder = new SalesReceipt(session);
					break;
				case enObjectType.PurchaseOrder:
					currentOrder = new PurchaseOrder(session);
					break;
				default:
					currentOrder = null;
					return false;
			}
			return currentOrder.Find(new Filter(enFilterType.QuickbooksTxnID, orderID),
				new Filter(enFilterType.ShowDetail),
				new Filter(new DALROTIXGuidCustom()));
		}

		/// <summary>
		/// One label for the whole order.
		/// </summary>
		public void AddOrderOnly(string labelCount)
		{
			MasterSalesData.LabelDataRow labelRow = OrderRow(labelCount);
			Database.LabelData.AddLabelDataRow(labelRow);
		}

		/// <summary>
		/// One label for a line of the current order.
		/// </summary>
		public void AddDetailRow(OrderDetail detail, int lineNo, string labelCount)
		{
			MasterSalesData.LabelDataRow labelRow = OrderRow(labelCount);
			labelRow.DetailLine = lineNo;
			labelRow.DetailItemName = detail.ItemRefName;
			labelRow.DetailDescription = detail.Description;
			labelRow.DetailQuantity = detail.Quantity;
			labelRow.DetailSerialNumber = detail.SerialNumber;
			Database.LabelData.AddLabelDataRow(labelRow);
		}

		/// <summary>
		/// One label for a line of the current order as the order-lines screen shows it.
		/// </summary>
		public void AddDetailRow(dtaOrder.DetailDataRow detail, int lineNo, string labelCount)
		{
			MasterSalesData.LabelDataRow labelRow = OrderRow(labelCount);
			labelRow.DetailLine = lineNo;
			// Copied by column, as a line may have no description or serial number.
			labelRow["DetailItemName"] = detail["Item"];
			labelRow["DetailDescription"] = detail["Description"];
			labelRow["DetailQuantity"] = detail["Quantity"];
			labelRow["DetailSerialNumber"] = detail["SerialNumber"];
			Database.LabelData.AddLabelDataRow(labelRow);
		}

		private MasterSalesData.LabelDataRow OrderRow(string labelCount)
		{
			MasterSalesData.LabelDataRow labelRow = Database.LabelData.NewLabelDataRow();
			labelRow.OrderID = currentOrder.ID;
			labelRow.OrderRefNumber = currentOrder.FullName;
			labelRow.OrderTransDate = currentOrder.TxnDate;
			labelRow.OrderCustomerName = currentOrder.CustomerName;
			labelRow.OrderPONumber = currentOrder.PONumber;
			labelRow.DetailLabelCount = labelCount;
			return labelRow;
		}
	}
}
