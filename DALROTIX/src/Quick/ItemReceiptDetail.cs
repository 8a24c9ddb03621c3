/*
 * Holds one line of an item receipt, parsed from an ItemLineRet or ItemGroupLineRet element.
 * ItemReceipt creates each detail through the internal constructor, which records the parent
 * transaction ID and then parses the element with TransferIn(XmlNode, ItemReceipt). Item lines
 * nested inside a group line are parsed recursively into child details held in lines. A detail
 * cannot query on its own: Query logs an error and returns null.
 */
using System;
using System.Collections;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Parts being purchased on a purchase transaction
	/// </summary>
	public class ItemReceiptDetail : BaseFileObject
	{
		// Element <TxnLineID> [IDTYPE] 0..1
		// Aggregate <ItemGroupRef> [FQSTRTYPE] 0..1
		// Element <Desc> [STRTYPE] 0..1
		// Element <Quantity> [QUANTYPE] 0..1
		// Element <UnitOfMeasure> [STRTYPE] 0..1
		// Aggregate <OverrideUOMSetRef> or <RefNumber> [STRTYPE] 0..1
		// Element <Cost> [AMTTYPE] 0..1
		// Agregate <Customer> [FQSTRTYPE] 0..1
		// Aggregate <Class> [FQSTRTYPE] 0..1
		// Element <Amount> [AMTTYPE] 0..1
		// Element <BillableStatus> [ENUMTYPE] 0..1
		// Element <IsManuallyClosed> [BOOLTYPE] 0..1
		// Element <SalesRepRef> [IDTYPE] 0..1
		// Aggregate <DataExt> 0..*


		protected ItemReceiptDetail[] lines;
		/// <summary>
		/// Collects nested line details during parsing before they are copied into lines.
		/// </summary>
		private ArrayList holdDetails;
		/// <summary>
		/// ID of the owning receipt, used together with this line's ID to key line-level data
		/// extensions.
		/// </summary>
		protected string fldParentTxnID;
		protected FullNameListID fldItem;
		protected string fldDescription;
		protected double fldQuantity;
		protected double fldCost;
		protected double fldAmount;
		protected FullNameListID fldCustomer;
		protected FullNameListID fldClass;
		protected bool fldBillableStatus;
		/// <summary>
		/// True when parsed from an ItemGroupLineRet, false for an ItemLineRet.
		/// </summary>
		protected bool fldIsGroup;

		public string ItemID
		{
			get { return fldItem.FullName; }
		}

		public string Description
		{
			get { return fldDescription; }
		}
		public double Quantity
		{
			get { return fldQuantity; }
		}
		public double Cost
		{
			get { return fldCost; }
		}
		public double Amount
		{
			get { return fldAmount; }
		}
		public string Customer
		{
			get { return fldCustomer.FullName; }
		}
		public string Class
		{
			get { return fldClass.FullName; }
		}
		public bool BillableStatus
		{
			get { return fldBillableStatus; }
		}
		/// <inheritdoc />
		public override string ClassName()
		{
			return "InvoiceDetail";
		}
		public ItemReceiptDetail(Session inSession) : base("", inSession)
		{
			Clear();
		}

		/// <inheritdoc />
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}
		public ItemReceiptDetail(ItemReceipt masterReceipt, Session inSession) : base(masterReceipt.FullName, inSession)
		{
			Clear();
			fldParentTxnID = masterReceipt.ID;
		}
		internal ItemReceiptDetail(ItemReceipt masterReceipt, XmlNode inData, Session inSession) : base(masterReceipt.FullName, inSession)
		{
			fldParentTxnID = masterReceipt.ID;
			if (inData == null) return;
			// Nodes with any other name leave the detail unparsed; only these two element names
			// reach TransferIn.
			if (!(inData.Name.Equals("ItemLineRet") || inData.Name.Equals("ItemGroupLineRet"))) return;
			TransferIn(inData, masterReceipt);
		}

		/// <inheritdoc />
		public override bool PassMinLevel()
		{
			return CurrentSession.VersionTest(MinLevel());
		}
		/// <inheritdoc />
		public static double MinLevel()
		{
			return 1.0;
		}

		/// <inheritdoc />
		protected override void UpdateCustomFieldDefinitions() { }

		#region BaseFileObjectImplementation
		#region AbstractImplementation
		/// <inheritdoc />
		protected override void Clear()
		{
			base.Clear();
			// A cleared line has ID -1 until a TxnLineID element supplies the real one.
			this.SetID("-1");
			fldItem = new FullNameListID();
			fldDescription = "";
			fldQuantity = 0.0;
			fldCost = 0.0;
			fldAmount = 0.0;
			fldCustomer = new FullNameListID();
			fldClass = new FullNameListID();
			// Starts out true; TransferIn sets it from a BillableStatus element.
			fldBillableStatus = true;
			fldIsGroup = false;
			lines = null;
		}
		/// <inheritdoc />
		protected override string QueryRequest()
		{
			return "Rq";
		}
		/// <inheritdoc />
		protected override string QueryResponse()
		{
			return "Rs";
		}
		/// <inheritdoc />
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			DALROTIXInfo.CurrentLogger.logError("Not Implemented");
			return null;
		}
		/// <inheritdoc />
		public override enObjectType ObjectType()
		{
			return enObjectType.ItemReceiptDetail;
		}
		/// <inheritdoc />
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.Transaction;
		}
		/// <inheritdoc />
		protected override void TransferIn(XmlNode inData)
		{
		}
		/// <summary>
		/// Like ItemReceipt.TransferIn, this clears first, then reads each child inside its own
		/// try, logging and skipping values that fail to parse.
		/// </summary>
		protected void TransferIn(XmlNode inData, ItemReceipt masterReceipt)
		{
			Clear();
			originalData = inData;
			holdDetails = new ArrayList();

			if ( inData == null ) return;
			if ( inData.Name.Equals("ItemLineRet") ) fldIsGroup = false;
			else if ( inData.Name.Equals("ItemGroupLineRet") ) fldIsGroup = true;
			else return;
			if ( !inData.HasChildNodes ) return;
			XmlNodeList nodes = inData.ChildNodes;
			foreach ( XmlNode node in nodes )
			{
				try
				{
					// ItemRef and ItemGroupRef both fill fldItem, so ItemID reports the group for
					// a group line. Only the exact text NotBillable clears the billable flag; any
					// other value, or no element, leaves it true. Amount and TotalAmount share
					// fldAmount, so whichever comes later in the XML wins.
					if ( node.Name.Equals("TxnLineID") )
						SetID(node.InnerText);
					else if ( node.Name.Equals("ItemRef") )
						fldItem = new FullNameListID(node);
					else if ( node.Name.Equals("ItemGroupRef") )
						fldItem = new FullNameListID(node);
					else if ( node.Name.Equals("Desc") )
						fldDescription = node.InnerText;
					else if ( node.Name.Equals("Quantity") )
						fldQuantity = xmlToDouble(node.InnerText);
					else if ( node.Name.Equals("Cost") )
						fldCost = xmlToDouble(node.InnerText);
					else if ( node.Name.Equals("CustomerRef") )
						fldCustomer = new FullNameListID(node);
					else if ( node.Name.Equals("BillableStatus") )
						fldBillableStatus = !node.InnerText.Equals("NotBillable");
					else if ( node.Name.Equals("ClassRef") )
						fldClass = new FullNameListID(node);
					else if ( node.Name.Equals("Amount") )
						fldAmount = xmlToDouble(node.InnerText);
					else if ( node.Name.Equals("TotalAmount") )
						fldAmount = xmlToDouble(node.InnerText);
					else if ( node.Name.Equals("DataExtRet") )
					{
						// Line-level extensions are keyed by the parent receipt ID and this line's
						// ID as read so far.
						DataExtTransaction dxTran = new DataExtTransaction(node, this.ObjectType(), this.fldParentTxnID, this.ID);
						dataExtensions.Add(dxTran);
					}
					else if ( node.Name.Equals("ItemLineRet") )
					{
						// A nested ItemLineRet, as found inside a group line, becomes a child
						// detail owned by the same receipt.
						ItemReceiptDetail det = new ItemReceiptDetail(masterReceipt, node, localSession );
						holdDetails.Add(det);
					}
				}
				catch (Exception ex)
				{
					DALROTIXInfo.CurrentLogger.logError(ex.Message);
				}
				// Set after each child node, so any line with at least one child element ends up
				// Initialized.
				this.Initialized = true;
			}
			// Without nested lines, lines keeps the null set by Clear.
			if (holdDetails.Count > 0 )
			{
				lines = new ItemReceiptDetail[holdDetails.Count];
				holdDetails.CopyTo(lines);
			}
		}
		#endregion
		#endregion
	}
}
