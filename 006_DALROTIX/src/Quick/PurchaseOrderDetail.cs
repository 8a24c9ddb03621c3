using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using DALROTIX;

namespace DALROTIX.Quick
{
	/// <summary>
	/// PurchaseOrderDetail is a class that represents a single detail line of a Purchase Order.
	/// </summary>
	public class PurchaseOrderDetail:  BaseFileObject
	{

		/// <summary>
		/// Stays false unless the setter accepts a value, and the setter only accepts one when the
		/// session passes VersionTest(5).
		/// </summary>
		private bool allowAddDataExt = false; //false for compatibility default


		// required fields for Quick Books

			protected string fldOrderID;					// ID of Master Transaction object
			protected FullNameListID fldItemRef;			// ItemRef - Item (list on which this transaction is based) - pg 134
			protected string fldManufacturerPartNumber; 		// ManufacturerPartNumber
			protected string fldUnitOfMeasure; 		// UnitOfMeasure
			protected FullNameListID fldUOMSet;   
			protected string fldDescription; 		// Desc - description
			protected double fldQuantity;			// Quantity
			protected double fldRate;				// Rate
			protected FullNameListID fldClass;			// ClassRef - Class, if any
			protected double fldAmount;				// Amount - fldQuantity * fldRate
			protected FullNameListID fldCustomer;		// CustomerRef - Customer, if any
			protected DateTime fldServiceDate;			// ServiceDate
			protected double fldReceivedQuantity;		// ReceivedQuantity
			protected bool fldIsManuallyClosed;			// IsManuallyClosed
			protected string fldOther1;
			protected string fldOther2;

			internal enObjectType fldlineItemType;		//our own object type
			internal bool fldIsGroup;
			internal bool fldprintItemsInGroup;	
			
			protected ArrayList groupLines;			// if a group, here are underlying PurchaseOrderDetail classes

		//////////////////////////////////////////////////////////////////////////////////
		// constructors
		
			/// <summary>
			/// PurchaseOrderDetail constructor
			/// </summary>
			public PurchaseOrderDetail (Session inSession):base (" ", inSession)
			{ 
				// Clear() sets the line ID to "-1" and puts empty references in place, so the
				// reference accessors and DetailRow never see a null field on a new line.
				Clear (); 
			}

			/// <summary>
			/// PurchaseOrderDetail constructor
			/// </summary>
			public PurchaseOrderDetail  (string masterInvoiceID, Session inSession):base (" ", inSession)
			{
				// Clear() runs before the order ID is set, because Clear() resets fldOrderID to an
				// empty string.
				Clear ();
				fldOrderID = masterInvoiceID;
			}

			/// <summary>
			/// PurchaseOrderDetail constructor used when transferring in data
			/// </summary>
			internal PurchaseOrderDetail  (string masterInvoiceID, XmlNode inData, Session inSession):base (" ", inSession)
			{
				// This constructor never calls Clear() itself. If the node is null or has another
				// name, the fields keep their default values and stay null. Only TransferIn calls
				// Clear(), and it then sets the order ID again.
				fldOrderID = masterInvoiceID;
				if (inData == null)
					return;
				// Only plain line and group line elements are read. Any other node gives an
				// uninitialized detail, not an exception.
				if (!inData.Name.Equals ("PurchaseOrderLineRet") && !inData.Name.Equals ("PurchaseOrderLineGroupRet"))
					return;
				TransferIn (inData, masterInvoiceID);
			}

			public bool AllowAddDataExt
			{
				get { return allowAddDataExt; }
				set 
				{ 
					// A request to turn on DataExt output is ignored when the session fails
					// VersionTest(5), so the flag can stay false after it is set.
					if (localSession.VersionTest(5))
						allowAddDataExt = value; 
				}
			}


		/// <summary>
		/// Public accessor for GroupLines property
		/// </summary>
		/// <value>ArrayList of PurchaseOrderDetail objects</value>
		public ArrayList GroupLines
		{
			get { return groupLines; }
			set { groupLines = value; }
		}

		/// <summary>
		/// Returns whether this line is a Group
		/// </summary>
		public bool IsGroup
		{
			get { return fldIsGroup; }
		}


		public enObjectType LineItemType
		{
			get { return fldlineItemType; }
			set { fldlineItemType = value; }
		}


		/// <summary>
		/// PurchaseOrderDetail Accessor for master Invoice ID
		/// </summary>
		/// <value>string of master PurchaseOrder ID</value>
		public string OrderID
		{
			get { return fldOrderID; }
			set { fldOrderID = value; }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for Description
		/// </summary>
		/// <value>string of Description</value>
		public string Description
		{
			get { return fldDescription; }
			set { fldDescription = value; }
		}



		/// <summary>
		/// PurchaseOrderDetail Accessor for Rate
		/// </summary>
		/// <value>double of Rate</value>
		public double Rate
		{
			get { return fldRate; }
			set { fldRate = value; }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for ManufacturerPartNumber
		/// </summary>
		public string ManufacturerPartNumber
		{
			get { return fldManufacturerPartNumber; }
			// Trimmed to 31 characters. A 40-character part number keeps only its first 31
			// characters.
			set { fldManufacturerPartNumber = maxString(value,31); }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for UnitOfMeasure
		/// </summary>
		public string UnitOfMeasure
		{
			get { return fldUnitOfMeasure; }
			set { fldUnitOfMeasure = maxString(value,31); }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for ServiceDate
		/// </summary>
		/// <value>DateTime of ServiceDate</value>
		public DateTime ServiceDate
		{
			get { return fldServiceDate; }
			set { fldServiceDate = value; }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for Override_UOMSet
		/// </summary>
		public string UOMSet
		{
			// Returns "" when no UOM set reference exists, so callers can treat "" as meaning
			// unset.
			get
			{
				if(this.fldUOMSet==null)
					return "";
				return fldUOMSet.FullName;
			}
			set
			{
				// The reference is created on first write, so the setter works after the data
				// constructor, which does not call Clear().
				if (this.fldUOMSet==null)
					this.fldUOMSet=new FullNameListID();
				fldUOMSet.FullName=maxString(value,31);
			}
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for itemRef ID
		/// </summary>
		public string ItemRefID
		{
			get
			{
				if(fldItemRef==null)
					return "";
				return fldItemRef.ListID;
			}
			set
			{
				if(fldItemRef==null)
					fldItemRef=new FullNameListID();

				fldItemRef.ListID = value;
			}
		}
	
		/// <summary>
		/// PurchaseOrderDetail Accessor for itemRef name
		/// </summary>
		public string ItemRefName
		{
			get
			{
				if(fldItemRef==null)
					return "";
				return fldItemRef.FullName;
			}
			set
			{
				if(fldItemRef==null)
					fldItemRef=new FullNameListID();
				fldItemRef.FullName=value;
			}
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for Quantity
		/// </summary>
		/// <value>double of Quantity</value>
		public double Quantity
		{
			get { return fldQuantity; }
			set { fldQuantity = value; }
		}

		/// <summary>
		/// PurchaseOrderDetail Accessor for Amount
		/// </summary>
		/// <value>double of Amount</value>
		public double Amount
		{
			get { return fldAmount; }
			set { fldAmount = value; }
		}


		/// <summary>
		/// PurchaseOrderDetail Accessor for fldClass FullName
		/// </summary>
		public string Class
		{
			get
			{
				if(fldClass==null)
					return "";
				return fldClass.FullName;
			}
			set
			{
				if(fldClass==null)
					fldClass=new FullNameListID();
				// Class names are trimmed to 159 characters here, while part numbers and units are
				// trimmed to 31.
				fldClass.FullName = maxString(value,159); 
			}
		}

		// clear out all members
		protected virtual void Clear ()
		{
			base.Clear ();
			// "-1" marks a line with no ID from the server yet. The modify path in AddOrUpdate
			// also sends "-1" when the ID is blank.
			SetID("-1");
			fldDescription = "";

			fldItemRef = new FullNameListID ();
			fldClass = new FullNameListID();
			fldUnitOfMeasure = "";
			fldUOMSet = new FullNameListID();
			fldManufacturerPartNumber = "";
			fldQuantity = 0.0;
			fldAmount = 0.0;
			fldRate = 0.0;
			fldIsGroup = false;
			// The type defaults to Item. AddOrUpdate leaves out ItemRef, Quantity, Rate and every
			// other field except Desc for this type, so a line built in code needs LineItemType
			// set before it is sent.
			fldlineItemType = enObjectType.Item;
			fldprintItemsInGroup=false;
			fldOrderID="";
			fldCustomer = new FullNameListID ();
			// ServiceDate defaults to the current time, not DateTime.MinValue, so a new line sends
			// today's date unless the caller changes it.
			fldServiceDate = DateTime.Now;
			fldReceivedQuantity = 0.0;
			fldIsManuallyClosed = false;
			fldOther1 = "";
			fldOther2 = "";
			groupLines = new ArrayList();
		}

		/// <summary>
		/// PurchaseOrderDetail implements ClassName
		/// </summary>
		public override string ClassName()  {   return "PurchaseOrderDetail"; }

		protected override string QueryRequest() { return "Rq"; }		// string of XML element tag for Query request
		protected override string QueryResponse() { return "Rs"; }		// string of XML element tag for Query response
		public override enObjectType ObjectType()  { return enObjectType.PurchaseOrderDetail; }		// object type represented in the class
		protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }		// object class represented in the class
		// return XmlNodeList of the object which match the filter
		protected override XmlNodeList Query (params Filter [] inFilter ) { return null;}
		// transfer in one item stored in XML output
		protected override void TransferIn (XmlNode inData ) { }

		// transfer in one item stored in XML output
		protected virtual void TransferIn (XmlNode inData , string parentOrderID )
		{
			// Clear() runs first, so fields missing from the XML go back to their defaults and do
			// not keep values from an earlier load.
			Clear ();
			originalData = inData;
			if (inData == null)
				return;
			if (!inData.HasChildNodes)
				return;
			// set fldIsGroup based on XML element type
			if (inData.Name.Equals("PurchaseOrderLineRet"))
			{
				fldIsGroup = false;
			}
			else if (inData.Name.Equals("PurchaseOrderLineGroupRet"))
			{
				fldIsGroup = true;
			}
			else
				return;

			// The order ID is set after Clear(), because Clear() empties it.
			fldOrderID = parentOrderID;

			// transfer each child in the list
			XmlNodeList nl = inData.ChildNodes;
			foreach (XmlNode item in nl)
			{
				// A bad value, such as a quantity that will not parse, is logged and its child is
				// skipped. The other fields still load.
				try 					// run in a try block so if there is invalid information in the item, the processing will continue
				{
					if (item.Name.Equals ("TxnLineID"))							// ID value
						SetID (item.InnerText);
					else if (item.Name.Equals ("ItemRef"))			// ItemRef
						fldItemRef = new FullNameListID(item);
					else if (item.Name.Equals ("ItemGroupRef"))			// ItemGroupRef
						fldItemRef = new FullNameListID(item);
					else if (item.Name.Equals ("ManufacturerPartNumber"))			// ManufacturerPartNumber
						fldManufacturerPartNumber = item.InnerText;
					else if (item.Name.Equals ("Desc"))			// Desc
						fldDescription = item.InnerText;
					else if (item.Name.Equals ("Quantity"))				// Quantity
						fldQuantity = double.Parse(item.InnerText, CultureInfo.InvariantCulture);
					else if (item.Name.Equals ("UnitOfMeasure"))			// UnitOfMeasure
						fldUnitOfMeasure = item.InnerText;
					else if (item.Name.Equals ("OverrideUOMSetRef"))			// UOMSet
						fldUOMSet = new FullNameListID(item);
					else if (item.Name.Equals ("Rate"))					// Rate
						fldRate = double.Parse(item.InnerText, CultureInfo.InvariantCulture);
					else if (item.Name.Equals ("ClassRef"))					// ClassRef
						fldClass = new FullNameListID(item);
					else if (item.Name.Equals ("Amount"))				// Amount
						fldAmount = double.Parse(item.InnerText, CultureInfo.InvariantCulture);
					else if (item.Name.Equals ("TotalAmount"))			// TotalAmount, used in lieu of Amount for groups.
						fldAmount = double.Parse(item.InnerText, CultureInfo.InvariantCulture);
					else if (item.Name.Equals ("CustomerRef"))		// CustomerRef
						fldCustomer = new FullNameListID(item);
					else if (item.Name.Equals ("ServiceDate"))				// ServicDate
						fldServiceDate = xmlToDateTime(item.InnerText);
					else if (item.Name.Equals ("ReceivedQuantity"))					// ReceivedQuantity
						fldReceivedQuantity = double.Parse(item.InnerText, CultureInfo.InvariantCulture);
					else if (item.Name.Equals ("IsManuallyClosed"))		// IsManuallyClosed
					{
						// Only the exact text "true" counts as true. "1" or "True" reads as false.
						if (item.InnerText == "true")
							fldIsManuallyClosed = true;
						else
							fldIsManuallyClosed = false;
					}
					else if (item.Name.Equals ("IsPrintItemsInGroup"))		// is this item in a group printed as part of the group
					{
						if (item.InnerText == "true")
							fldprintItemsInGroup = true;
						else
							fldprintItemsInGroup = false;
					}
					else if (item.Name.Equals ("DataExtRet"))		//DataExtRet
					{ 
						// The line ID is passed as it stands at this point. If DataExtRet comes
						// before TxnLineID in the XML, the extension gets "-1".
						DataExtTransaction dataExt = new DataExtTransaction (item,ObjectType(),fldOrderID,ID); 
						dataExtensions.Add(dataExt);
					}
					else if (item.Name.Equals ("PurchaseOrderLineRet"))			// PurchaseOrderLineRet - only in a group
					{
						// A child line takes this group's line ID as its order ID, not the order's
						// ID. Its own TransferIn calls Clear(), so a child line is fully reset.
						PurchaseOrderDetail stdLine = new PurchaseOrderDetail(this.ID,item,localSession);
						groupLines.Add (stdLine);
					}
				}
				catch (Exception e)
				{
					DALROTIXInfo.CurrentLogger.logError (e.Message);
				}
			}
			// Clear() always sets fldItemRef and the loop only replaces it, so this check is
			// always true. The lookup goes by full name, ignoring case, and sets the line type
			// that AddOrUpdate uses to choose which fields to send.
			if (fldItemRef!=null)
			{
				Item tempItem=new Item(CurrentSession);
				tempItem.Find(new Filter(enFilterType.IgnoreCase,fldItemRef.FullName),new Filter(enFilterType.ModifyKey,"ListID"));
				this.fldlineItemType = tempItem.ObjectType();
			}
			Initialized = true;
		}


		/// <summary>
		/// PurchaseOrderDetail.AddOrUpdate adds or modifies a detail line
		/// </summary>
		/// <param name="addIt">bool add if true, modify if false</param> 
		/// <param name="xdocRequest">XmlDocument</param> 
		/// <param name="xelmDetailNode">XmlElement representing the detail node that will contain the detail items</param> 
		internal void AddOrUpdate (bool addIt, XmlDocument xdocRequest, XmlElement xelmDetailNode)
		{
			string groupAdd, normalAdd;
			if (addIt)
			{
				groupAdd = "PurchaseOrderLineGroupAdd";
				normalAdd = "PurchaseOrderLineAdd";
			}
			else
			{
				groupAdd = "PurchaseOrderLineGroupMod";
				normalAdd = "PurchaseOrderLineMod";
			}

			if (fldIsGroup) 
			{
				XmlElement xelmAdd = xdocRequest.CreateElement(groupAdd);
				xelmDetailNode.AppendChild(xelmAdd);

				// A modify request must name the existing line. A blank ID is sent as "-1", which
				// is the same marker Clear() uses for a line with no ID.
				if (!addIt)      // If modifying group, set TxnLineID.
				{
					if (ID=="")
						SetID("-1");
					localSession.AppendRequest (xdocRequest, xelmAdd,"TxnLineID", ID);
				}

				// set verbose information 

				localSession.AppendRequest(xdocRequest, xelmAdd, "ItemGroupRef", fldItemRef);

				// assume quantity of 1 for group if none specified
				if (this.Quantity==0.0)
					this.Quantity =1;
				localSession.AppendRequest (xdocRequest, xelmAdd, "Quantity", CCRQConvert.Quantity(Quantity));

				if (AllowAddDataExt)
				{
					// Custom fields go only into add requests, and only when the session passes
					// the version 5 test.
					if (addIt && dataExtensions != null && dataExtensions.Count > 0)
					{
						foreach (DataExtTransaction ext in dataExtensions)
						{
							XmlElement xelmDataExt = xdocRequest.CreateElement ("DataExt");
							xelmAdd.AppendChild (xelmDataExt);
							localSession.AppendRequest (xdocRequest, xelmDataExt, "OwnerID", ext.ID);
							localSession.AppendRequest (xdocRequest, xelmDataExt, "DataExtName", ext.FullName);
							localSession.AppendRequest (xdocRequest, xelmDataExt, "DataExtValue", ext.ExtFieldValue);
						}
					}
				}

				// create modify/add PurchaseOrderLines element
				
				if (!addIt)	// recursive routine, and we are in modify mode
					if (GroupLines != null && GroupLines.Count > 0)
						foreach (PurchaseOrderDetail item in GroupLines)
						{
							item.AddOrUpdate(addIt, xdocRequest, xelmAdd);
						}
							
			}
			else
			{
				
				XmlElement xelmAdd = xdocRequest.CreateElement(normalAdd);
				xelmDetailNode.AppendChild(xelmAdd);

				if (!addIt)      // If modifying, set TxnLineID.
				{
					if (ID=="")
						SetID("-1");
					localSession.AppendRequest (xdocRequest, xelmAdd,"TxnLineID", ID);
				}

				// For the default Item type, nothing but TxnLineID on a modify and Desc is
				// written. ItemRef, Quantity, Rate and Amount are skipped.
				if ((this.LineItemType != enObjectType.Item))
				{
					localSession.AppendRequest(xdocRequest, xelmAdd, "ItemRef", fldItemRef);
				}

				// Part numbers and units of measure are sent only when the session version is 7 or
				// higher.
				if ((this.LineItemType != enObjectType.Item) && localSession.SupportedVersionNo>=7)
				{
					localSession.AppendRequest (xdocRequest, xelmAdd, "ManufacturerPartNumber", fldManufacturerPartNumber);	
				}

				localSession.AppendRequest (xdocRequest, xelmAdd, "Desc", Description);

				if ((this.LineItemType != enObjectType.Item))
				{
					// OrderDetail.QtyUpdate decides whether this line type sends a quantity.
					if (OrderDetail.QtyUpdate(fldlineItemType)) 
						localSession.AppendRequest (xdocRequest, xelmAdd, "Quantity", CCRQConvert.Quantity(Quantity));

					// The UOM override set is sent only together with a unit of measure.
					if (localSession.SupportedVersionNo>=7 && !DALROTIXConvert.IsBlank(this.fldUnitOfMeasure))
					{
						localSession.AppendRequest (xdocRequest, xelmAdd, "UnitOfMeasure", UnitOfMeasure);			
						if (this.fldUOMSet!=null)
							localSession.AppendRequest (xdocRequest, xelmAdd, "OverrideUOMSetRef", fldUOMSet);			
					}

					// Other-charge lines send neither Rate nor Amount.
					if (this.LineItemType != enObjectType.ItemOtherCharge)
						localSession.AppendRequest (xdocRequest, xelmAdd, "Rate", CCRQConvert.Price(Rate));

					localSession.AppendRequest(xdocRequest, xelmAdd, "ClassRef", fldClass);

					if (this.LineItemType != enObjectType.ItemOtherCharge)
						localSession.AppendRequest (xdocRequest, xelmAdd, "Amount", CCRQConvert.Amount(Amount));

					localSession.AppendRequest (xdocRequest, xelmAdd, "CustomerRef", fldCustomer);
					localSession.AppendRequest (xdocRequest, xelmAdd, "ServiceDate", fldServiceDate);
					// IsManuallyClosed is written only on modify. ReceivedQuantity is never sent.
					if (!addIt)	// ReceivedQuantity is set by QuickBooks, and may not be modified.			
						localSession.AppendRequest (xdocRequest, xelmAdd, "IsManuallyClosed", fldIsManuallyClosed);

					// Other1 and Other2 are sent only when the session version is 6 or higher.
					if (localSession.SupportedVersionNo>=6)
					{
						localSession.AppendRequest (xdocRequest, xelmAdd, "Other1", fldOther1);			
						localSession.AppendRequest (xdocRequest, xelmAdd, "Other2", fldOther2);			
					}


					if (AllowAddDataExt)
					{
						if (addIt && dataExtensions != null && dataExtensions.Count > 0)
						{
							foreach (DataExtTransaction ext in dataExtensions)
							{
								XmlElement xelmDataExt = xdocRequest.CreateElement ("DataExt");
								xelmAdd.AppendChild (xelmDataExt);
								localSession.AppendRequest (xdocRequest, xelmDataExt, "OwnerID", ext.ID);
								localSession.AppendRequest (xdocRequest, xelmDataExt, "DataExtName", ext.FullName);
								localSession.AppendRequest (xdocRequest, xelmDataExt, "DataExtValue", ext.ExtFieldValue);
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// This value is shared by every instance. EnableLabelQuantity sets it, and nothing shown
        /// here reads it.
        /// </summary>
        static private string defLabelQuantity = "";

        public void addFieldLocal(ParmletQValue inParmlet, string inValue)
        {
            // A blank value adds no data extension at all. It is not stored as an empty field.
            if (DALROTIXConvert.IsBlank(inValue))
                return;

            QuickFieldMap map = inParmlet.mapClassification();

            // Data Extension field
            DataExtTransaction ext = new DataExtTransaction();
            ((QBaseObject)ext).SetName(map.ExternalName);
            ((QBaseObject)ext).SetID(map.Guid.ToString());


            ((DataExt)ext).ExtFieldType = map.FieldType;
            // The parent order ID and line ID are copied when the call is made. If the ID is set
            // later, this extension keeps the old value, such as "-1".
            ext.transactionType = enObjectType.PurchaseOrderDetail;
            ext.parentTransactionID = OrderID;
            ext.transactionID = ID;

            ((DataExt)ext).ExtFieldValue = inValue;


            // A fresh list is created here if the field is null.
            if (dataExtensions == null)
                dataExtensions = new System.Collections.ArrayList();

            dataExtensions.Add(ext);
        }


        public static void EnableLabelQuantity(string labelName)
        {
            defLabelQuantity = labelName;
        }



        public override bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            return base.updateFieldTransaction(theField, enObjectType.PurchaseOrderDetail, OrderID, ID, Value, out message);
        }

        public bool updateField(DALROTIX.ParmletQValue inParmlet, string Value, out string message)
        {
            QuickFieldMap theField = inParmlet.mapClassification();
            return base.updateFieldTransaction(theField, enObjectType.PurchaseOrderDetail, OrderID, ID, Value, out message);
        }




        /// <summary>
        /// One dataset row is built per line, and loop is stored as the row's index. If any step
        /// fails, the error is logged and the partly filled row is still returned.
        /// </summary>
        public virtual DALROTIXQuickPurchaseOrder.DetailDataRow DetailRow(DALROTIXQuickPurchaseOrder dsOrder, Int32 loop)
        {
            DALROTIXQuickPurchaseOrder.DetailDataRow rowDetail = dsOrder.DetailData.NewDetailDataRow();
            try
            {

                rowDetail.Index = loop;
                rowDetail.OrderID = OrderID;
                rowDetail.TxnID = ID;
                rowDetail.ItemRef = ItemRefName;
                rowDetail.ManufacturerPartNumber = ManufacturerPartNumber;
                rowDetail.Description = Description;
                rowDetail.Quantity = Quantity;
                rowDetail.UnitOfMeasure = UnitOfMeasure;
                rowDetail.UOMSet = UOMSet;
                rowDetail.Rate = Rate;
                // This reads fldClass directly rather than through the Class property. It relies
                // on Clear() having created the reference, which the data constructor does not do
                // when it returns early.
                rowDetail.Class = fldClass.FullName;
                rowDetail.Amount = Amount;
                rowDetail.Customer = fldCustomer.FullName;
                rowDetail.ServiceDate = fldServiceDate;
                rowDetail.QtyReceived = this.fldReceivedQuantity;
                rowDetail.IsManuallyClosed = fldIsManuallyClosed;
                rowDetail.ItemType = fldlineItemType.ToString();
                rowDetail.Other1 = fldOther1;
                rowDetail.Other2 = fldOther2;

                ParmletQValue[] parms = GetCustomFieldMaps();

                if (parms != null)
                {
                    foreach (ParmletQValue parm in parms)
                    {
                        try
                        {
                            // Only custom data parms are copied. The dataset column is named by
                            // OptionValue, and a field that fails to map or read is skipped
                            // quietly.
                            if (parm.OptionType == enQParmUserType.CustomData)
                            {
                                string str = getField((DALROTIX.FieldMap)parm.mapClassification());
                                rowDetail[parm.OptionValue] = str;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception e)
            {
                DALROTIX.DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return rowDetail;
        }
    }
}
