/*
 * Reads item receipt transactions from query responses and flattens them into a
 * DALROTIXQuickItemReceipt dataset. TransferIn parses an ItemReceiptRet element into header
 * fields, data extensions and an array of ItemReceiptDetail lines. List turns each returned node
 * into an ItemReceipt, and Receipts then emits one dataset row per line through ReceiptRow,
 * repeating the receipt's header values on every row. The properties only expose the parsed
 * fields; none has a setter.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data;
using System.Windows.Forms;

namespace DALROTIX.Quick
{

	/// <summary>
	/// A newly created part of a purchase transaction for an existing vendor's assets
	/// </summary>
	public class ItemReceipt : BaseFileObject
	{
		// Element<TxnID> [IDTYPE] 0..1
		// Element<TimeCreated> [DATETIMETZ] 0..1
		// Element<TimeModified> [DATETIMETZ] 0..1
		// Element<EditSequence> [STRTYPE] 0..1
		// Element<TxnNumber> [INTTYPE] 0..1
		// Aggregate<VendorRef> 0..1
		// Aggregate<APAccountRef> 0..1
		// Element<TxnDate> [DATETYPE] 1
		// Element<RefNumber> [STRTYPE] 0..1
		// Element<TotalAmount> [AMTTYPE] 0..1
		// Element<Memo> [STRTYPE] 0..1
		// Aggregate<DataExt> 0..*

		protected DateTime fldTxnDate;
		protected int fldTxnNumber;
		protected FullNameListID fldVendor;
		protected FullNameListID fldAPAccount;
		protected double fldTotalAmount;
		protected string fldMemo;
		protected ItemReceiptDetail[] lines;
		/// <summary>
		/// Temporary collection used while parsing; its contents are copied into lines once every
		/// child element has been read.
		/// </summary>
		private ArrayList holdLines;

		public ItemReceipt(Session inSession) : base("", inSession)
		{
			Clear();
		}
		/// <summary>
		/// TransferIn calls Clear itself, so this constructor does not.
		/// </summary>
		private ItemReceipt(XmlNode inData, Session inSession) : base("", inSession)
		{
			TransferIn(inData);
		}

		public DateTime TxnDate
		{
			get { return fldTxnDate; }
		}
		public int TxnNumber
		{
			get { return fldTxnNumber; }
		}
		/// <summary>
		/// Clear gives fldVendor an empty FullNameListID, so before any VendorRef is read this
		/// returns the empty reference's name.
		/// </summary>
		public string Vendor
		{
			get { return fldVendor.FullName; }
		}
		public string APAccount
		{
			get { return fldAPAccount.FullName; }
		}
		public double TotalAmount
		{
			get { return fldTotalAmount; }
		}
		public string Memo
		{
			get { return fldMemo; }
		}

		/// <inheritdoc />
		public override string ClassName()
		{
			return "ItemReceipt";
		}

		/// <inheritdoc />
		protected override void UpdateCustomFieldDefinitions() { }

		#region BaseFileObjectImplementation
		#region AbstractImplementation
		/// <inheritdoc />
		protected override string QueryRequest()
		{
			return "ItemReceiptQueryRq";
		}
		/// <inheritdoc />
		protected override string QueryResponse()
		{
			return "ItemReceiptQueryRs";
		}
		/// <inheritdoc />
		public override enObjectType ObjectType()
		{
			return enObjectType.ItemReceipt;
		}
		/// <inheritdoc />
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.Transaction;
		}
		#endregion
		#region BaseImplementation
		/// <inheritdoc />
		public override bool PassMinLevel()
		{
			return CurrentSession.VersionTest(MinLevel());
		}
		/// <inheritdoc />
		public static double MinLevel()
		{
			// Item receipt queries require session version 3.0; PassMinLevel and Query both use
			// this value.
			return 3.0;
		}
		/// <inheritdoc />
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			return Query(MinLevel(), inFilter);
		}
		/// <inheritdoc />
		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs before the checks below, so a null node, a node not named ItemReceiptRet,
			// or one with no children leaves a cleared receipt that is not marked Initialized.
			Clear();
			originalData = inData;
			holdLines = new ArrayList();

			if ( inData == null ) return;
			if ( !inData.Name.Equals("ItemReceiptRet") ) return;
			if ( !inData.HasChildNodes ) return;
			XmlNodeList nodes = inData.ChildNodes;
			// Each child is parsed inside its own try, so a malformed value is logged and only
			// that field keeps its cleared value.
			foreach ( XmlNode node in nodes )
			{
				try
				{
					// RefNumber is stored through SetName; ReceiptRow later reads it back as
					// FullName for the RefNumber column.
					if ( node.Name.Equals("RefNumber") )
						SetName(node.InnerText);
					else if ( node.Name.Equals("TxnID") )
						SetID(node.InnerText);
					else if ( node.Name.Equals("TimeCreated") )
						TimeCreated = xmlToDateTime(node.InnerText);
					else if ( node.Name.Equals("TimeModified") )
						TimeModified = xmlToDateTime(node.InnerText);
					else if ( node.Name.Equals("EditSequence") )
						EditSequence = node.InnerText;
					else if ( node.Name.Equals("TxnNumber") )
						fldTxnNumber = xmlToInt(node.InnerText);
					else if ( node.Name.Equals("VendorRef") )
						fldVendor = new FullNameListID(node);
					else if ( node.Name.Equals("APAccountRef") )
						fldAPAccount = new FullNameListID(node);
					else if ( node.Name.Equals("TxnDate") )
						fldTxnDate = xmlToDateTime(node.InnerText);
					else if ( node.Name.Equals("TotalAmount") )
						fldTotalAmount = xmlToDouble(node.InnerText);
					else if ( node.Name.Equals("Memo") )
						fldMemo = node.InnerText;
					else if ( node.Name.Equals("DataExtRet") )
					{
						// Receipt-level extensions carry this receipt's ID and an empty line ID.
						DataExtTransaction dxTran = new DataExtTransaction(node, this.ObjectType(), this.ID, "");
						dataExtensions.Add(dxTran);
					}
					else if ( node.Name.Equals("ItemGroupLineRet") )
					{
						// Group lines and plain item lines both become ItemReceiptDetail objects,
						// kept in the order they appear; the detail records which kind of element
						// it came from.
						ItemReceiptDetail det = new ItemReceiptDetail(this, node, localSession);
						holdLines.Add(det);
					}
					else if ( node.Name.Equals("ItemLineRet") )
					{
						ItemReceiptDetail det = new ItemReceiptDetail(this, node, localSession );
						holdLines.Add(det);
					}
				}
				catch (Exception ex)
				{
					DALROTIXInfo.CurrentLogger.logError(ex.Message);
				}
			}
			this.Initialized = true;
			// With no lines, lines stays null rather than an empty array, so callers of Lines must
			// check for null, as Receipts does.
			if ( holdLines.Count > 0 )
			{
				lines = new ItemReceiptDetail[holdLines.Count];
				holdLines.CopyTo(lines);
			}
			else lines = null;
		}
		/// <inheritdoc />
		protected override void Clear()
		{
			base.Clear();
			lines = null;
			// Dates default to today, so a receipt without a TxnDate element reports the current
			// date.
			TimeCreated = DateTime.Today;
			TimeModified = DateTime.Today;
			EditSequence = "";
			fldTxnDate = DateTime.Today;
			fldTxnNumber = 0;
			fldVendor = new FullNameListID();
			fldAPAccount = new FullNameListID();
			fldTotalAmount = 0.0;
			fldMemo = "";
		}
		#endregion
		#endregion

		/// <inheritdoc />
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}

		public ItemReceiptDetail[] Lines()
		{
			return lines;
		}

		/// <inheritdoc cref="ListEx" />
		public ItemReceipt[] List(params Filter[] inFilter)
		{
			// Returns null when the query yields no node list; otherwise one slot per node, and a
			// node whose constructor throws is logged and its slot stays null. Any other failure
			// is logged as critical and rethrown as error 3100.
			try
			{
				XmlNodeList nodes = Query(inFilter);
				ItemReceipt[] rets;
				if (nodes != null)
				{
					rets = new ItemReceipt[nodes.Count];
					for(int loop = 0; loop < nodes.Count; loop++)
					{
						try
						{
							rets[loop] = new ItemReceipt(nodes[loop], this.CurrentSession);
						}
						catch(Exception ex)
						{
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}
					return rets;
				}
				else return null;
			}
			catch(Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(3100, "Cannot create a list of ItemReceipts", ex);
			}
		}
		public DALROTIXQuickItemReceipt Receipts(params Filter[] qryFilter)
		{
			DALROTIXQuickItemReceipt dsData = new DALROTIXQuickItemReceipt();

			try
			{
				// One row per receipt line: a receipt with no lines adds no rows, and a two-line
				// receipt adds two rows sharing the same header values.
				ItemReceipt[] list = this.List(qryFilter);
				if ( list != null )
				{
					foreach(ItemReceipt receipt in list)
					{
						var lines = receipt.Lines();
						if ( lines != null )
						{
							foreach ( ItemReceiptDetail tran in lines )
							{
								var dRow = ReceiptRow(dsData, receipt, tran);
								dsData.ItemReceiptData.Rows.Add(dRow);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(3101, "Cannot create an ItemReceipt DataSet", ex);
			}
			return dsData;
		}

		/// <inheritdoc />
		protected static DALROTIXQuickItemReceipt.ItemReceiptDataRow ReceiptRow(DALROTIXQuickItemReceipt dsData, ItemReceipt sourceReceipt, ItemReceiptDetail sourceDetail)
		{
			// Combines header values from the receipt with one line's values; BillableStatus is
			// stored as the bool's text, True or False.
			var dRow = dsData.ItemReceiptData.NewItemReceiptDataRow();
			dRow.TxnID = sourceReceipt.ID;
			dRow.TxnNumber = sourceReceipt.TxnNumber;
			dRow.Vendor = sourceReceipt.Vendor;
			dRow.APAccount = sourceReceipt.APAccount;
			dRow.TransDate = sourceReceipt.TxnDate;
			dRow.TotalAmount = sourceReceipt.TotalAmount;
			dRow.RefNumber = sourceReceipt.FullName;
			dRow.Memo = sourceReceipt.Memo;
			dRow.ItemID = sourceDetail.ItemID;
			dRow.ItemDescription = sourceDetail.Description;
			dRow.Quantity = sourceDetail.Quantity;
			dRow.Cost = sourceDetail.Cost;
			dRow.Amount = sourceDetail.Amount;
			dRow.Customer = sourceDetail.Customer;
			dRow.Class = sourceDetail.Class;
			dRow.BillableStatus = sourceDetail.BillableStatus.ToString();
			return dRow;
		}
	}
}
