using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX;

namespace DALROTIX.Quick
{
    /// <summary>
    /// One item line or group line on a bill. It is read from ItemLineRet or ItemGroupLineRet nodes
    /// and written back as the matching add or mod element.
    /// </summary>
    public class BillDetail : BaseFileObject
    {
        // default fields
        protected string fldParentTxnID;

        // fields
        protected FullNameListID fldItemRef;             // ItemRef - Item (from the list this transaction is based upon) - pg 134
        protected string fldDescription;                 // Description - sales description
        protected double fldQuantity;                    // Quantity - qty purchased
        protected string fldUnitOfMeasure;                    // UnitOfMeasure
        protected FullNameListID fldOverrideUOMSetRef;         // OverrideUOMSetRef
        protected double fldCost;                        // Cost - unit cost on PO
        protected double fldAmount;                      // Amount - total amount ordered for this line
        protected FullNameListID fldCustomer;            // CustomerRef - Customer, if any
        protected FullNameListID fldClass;               // ClassRef - Class, if any
        protected enQBillableStatus fldBillableStatus;         // BillABleStatus - if this detail can be billed
        protected bool fldIsGroup;                       // is this line a group
        protected List<BillDetail> groupLines;           // if a group, here are underlying BillDetail classes

        /// <summary>
        /// Despite its name, ItemID reads and writes the item's full name, not its ListID.
        /// </summary>
        public string ItemID
        {
            get { return fldItemRef.FullName; }
            set { fldItemRef.FullName = value; }
        }

        public string OverrideUOMSet
        {
            get { return fldOverrideUOMSetRef.FullName; }
            set { fldOverrideUOMSetRef.FullName = DALROTIXConvert.maxString(value, 31); }
        }

        public string UnitOfMeasure
        {
            get { return fldUnitOfMeasure; }
            set { fldUnitOfMeasure = DALROTIXConvert.maxString(value, 31); }
        }

        public string Description
        {
            get { return fldDescription; }
            set { fldDescription = DALROTIXConvert.maxString(value, 4095); }
        }

        public double Quantity
        {
            get { return fldQuantity; }
            set { fldQuantity = value; }
        }

        public double Cost
        {
            get { return fldCost; }
            set { fldCost = value; }
        }

        public double Amount
        {
            get { return fldAmount; }
            set { fldAmount = value; }
        }

        public string Customer
        {
            get
            {
                return fldCustomer.FullName;
            }

            set
            {
                // Customer names are trimmed to 209 characters.
                fldCustomer.FullName = DALROTIXConvert.maxString(value, 209);
            }
        }

        public string Class
        {
            get
            {
                return fldClass.FullName;
            }

            set
            {
                fldClass.FullName = DALROTIXConvert.maxString(value, 159);
            }
        }

        public enQBillableStatus BillableStatus
        {
            get { return fldBillableStatus; }
            set { fldBillableStatus = value; }
        }

        public override string ClassName() { return "BillDetail"; }

        //////////////////////////////////////////////////////////////////////////////
        // constructors

        /// <summary>
        /// BillDetail constructor
        /// </summary>
        public BillDetail(Session inSession)
            :
            base("", inSession)
        {
            Clear();
        }

        public BillDetail(Bill masterReceipt, Session inSession)
            :
            base(masterReceipt.FullName, inSession)
        {
            // Clear() runs before the parent ID is set. This Clear() does not reset
            // fldParentTxnID.
            Clear();
            fldParentTxnID = masterReceipt.ID;
        }


        /// <summary>
        /// BillDetail constructor used when transferring in data
        /// </summary>
        internal BillDetail(Bill masterReceipt, XmlNode inData, Session inSession)
            :
            base(masterReceipt.FullName, inSession)
        {
            // The node-less paths return before TransferIn runs, and this constructor does not
            // call Clear(). The reference fields stay null, so the accessors on this object would
            // fail.
            fldParentTxnID = masterReceipt.ID;
            if (inData == null)
                return;
            if (!inData.Name.Equals("ItemLineRet") && !inData.Name.Equals("ItemGroupLineRet"))
                return;

            TransferIn(inData, masterReceipt);
        }
        ////////////////////////////////////////////////////////////////////////////////
        // clear out all members
        protected override void Clear()
        {
            base.Clear();
            SetID("-1");
            fldItemRef = new FullNameListID();
            fldDescription = "";
            fldQuantity = 0.0;
            fldCost = 0.0;
            fldAmount = 0.0;
            fldCustomer = new FullNameListID();
            fldClass = new FullNameListID();
            // NotSet means the billable status is left out of add and mod requests.
            fldBillableStatus = enQBillableStatus.NotSet;
            fldIsGroup = false;
            fldUnitOfMeasure = "";
            fldOverrideUOMSetRef = new FullNameListID();
            groupLines = new List<BillDetail>(); 
        }



       
        

        protected override string QueryRequest() { return ""; }		// string of XML element tag for Query request
        protected override string QueryResponse() { return ""; }		// string of XML element tag for Query response
        public override enObjectType ObjectType() { return enObjectType.BillDetail; }		// object type represented in the class
        protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }		// object class represented in the class
        // return XmlNodeList of the object which match the filter
        protected override XmlNodeList Query(params Filter[] inFilter) { return null; }
        // transfer in one item stored in XML output
        protected override void TransferIn(XmlNode inData) { }

        // transfer in one item stored in XML output
        protected void TransferIn(XmlNode inData, Bill masterReceipt)
        {
            Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (inData.Name.Equals("ItemLineRet"))
            {
                fldIsGroup = false;
            }
            else if (inData.Name.Equals("ItemGroupLineRet"))
            {
                fldIsGroup = true;
            }
            else
                return;

            // A group or line node with no children still gets its group flag set before this
            // check returns, but Initialized is never set to true.
            if (!inData.HasChildNodes)
                return;


            // transfer each child in the list
            XmlNodeList nl = inData.ChildNodes;
            foreach (XmlNode item in nl)
            {
                try                     // run in a try block so if there is invalid information in the item, the processing will continue
                {
                    if (item.Name.Equals("TxnLineID"))                          // ID value
                        SetID(item.InnerText);
                    else if (item.Name.Equals("ItemRef"))          // ItemRef
                        fldItemRef = new FullNameListID(item);
                    else if (item.Name.Equals("ItemGroupRef"))          // ItemGroupRef
                        fldItemRef = new FullNameListID(item);
                    else if (item.Name.Equals("Desc"))          // Description
                        fldDescription = item.InnerText;
                    else if (item.Name.Equals("Quantity"))                              // Quantity
                        fldQuantity = xmlToDouble(item.InnerText);
                    else if (item.Name.Equals("UnitOfMeasure"))          // UnitOfMeasure
                        fldUnitOfMeasure = item.InnerText;
                    else if (item.Name.Equals("OverrideUOMSetRef"))        // OverrideUOMSetRef
                        fldOverrideUOMSetRef = new FullNameListID(item);
                    else if (item.Name.Equals("Cost"))                              // Cost
                        fldCost = xmlToDouble(item.InnerText);
                    else if (item.Name.Equals("Amount"))                             // Amount
                        fldAmount = xmlToDouble(item.InnerText);
                    else if (item.Name.Equals("TotalAmount"))                            // TotalAmount, used in lieu of Amount for groups.
                        fldAmount = xmlToDouble(item.InnerText);
                    else if (item.Name.Equals("CustomerRef"))                         // CustomerRef
                        fldCustomer = new FullNameListID(item);
                    else if (item.Name.Equals("ClassRef"))                     // ClassRef
                        fldClass = new FullNameListID(item);
                    else if (item.Name.Equals("BillableStatus"))                     // BillableStatus
                    {
                        // Any other text leaves the status as NotSet.
                        switch (item.InnerText)
                        {
                            case "Billable":
                                fldBillableStatus = enQBillableStatus.Billable;
                                break;
                            case "NotBillable":
                                fldBillableStatus = enQBillableStatus.NotBillable;
                                break;
                            case "HasBeenBilled":
                                fldBillableStatus = enQBillableStatus.HasBeenBilled;
                                break;
                        }
                    }
                    else if (item.Name.Equals("ItemLineRet"))            // group child
                    {
                        // A child line inherits the bill, not this group line, as its parent.
                        groupLines.Add(new BillDetail(masterReceipt, item, localSession));
                    }
                }
                catch (Exception e)
                {
                    ((DALROTIX.BaseLogger)DALROTIX.DALROTIXInfo.CurrentLogger).logError(e.Message);
                }
                // This is set inside the loop, so it becomes true only when at least one child
                // node is processed.
                Initialized = true;
            }
        }


        /// <summary>
        /// BillDetail.AddOrUpdate adds or modifies a detail line
        /// one problem that this routine has: Even on modified groups, the
        /// Item has to be a group or the (nested) group wont be created.
        /// </summary>
        /// <param name="addIt">bool add if true, modify if false</param> 
        /// <param name="xdocRequest">XmlDocument</param> 
        /// <param name="xelmBillNode">XmlElement representing the detail node that will contain the detail items</param> 
        internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmBillNode)
        {
            string add;
            if (addIt)
            {
                if (fldIsGroup)
                    add = "ItemGroupLineAdd";
                else
                    add = "ItemLineAdd";
            }
            else
            {
                if (fldIsGroup)
                    add = "ItemGroupLineMod";
                else
                    add = "ItemLineMod";
            }


            XmlElement xelmAdd = xdocRequest.CreateElement(add);
            xelmBillNode.AppendChild(xelmAdd);

            if (!addIt)      // If modifying, set TxnLineID
            {
                // A modify with a blank ID sends "-1", the same marker Clear() uses for a line
                // with no ID.
                if (ID == "")
                    SetID("-1");
                localSession.AppendRequest(xdocRequest, xelmAdd, "TxnLineID", ID);
            }


            // set verbose information 
            if (fldIsGroup)
                localSession.AppendRequest(xdocRequest, xelmAdd, "ItemGroupRef", fldItemRef);
            else
            {
                localSession.AppendRequest(xdocRequest, xelmAdd, "ItemRef", fldItemRef);
                localSession.AppendRequest(xdocRequest, xelmAdd, "Desc", fldDescription);
            }

            // assume quantity of 1 for group if none specified
            if (this.Quantity == 0.0)
                this.Quantity = 1;
            localSession.AppendRequest(xdocRequest, xelmAdd, "Quantity", CCRQConvert.Quantity(Quantity));
            if (localSession.SupportedVersionNo >= 7)
            {
                // Unit of measure is sent when the version is 7 or higher, even if it is blank.
                // The UOM set is sent only on modify.
                localSession.AppendRequest(xdocRequest, xelmAdd, "UnitOfMeasure", UnitOfMeasure);
                if (!addIt)
                    localSession.AppendRequest(xdocRequest, xelmAdd, "OverrideUOMSetRef", OverrideUOMSet);
            }

            if (fldIsGroup)
            {
                // Child lines go out nested inside the group's mod element, and only on modify. A
                // group add sends only the group reference and the quantity.
                if (!addIt && groupLines.Count > 0)
                    foreach (BillDetail item in groupLines)
                    {
                        item.AddOrUpdate(addIt, xdocRequest, xelmAdd);
                    }
            }
            else
            {
                localSession.AppendRequest(xdocRequest, xelmAdd, "Cost", CCRQConvert.Price(Cost));
                localSession.AppendRequest(xdocRequest, xelmAdd, "Amount", CCRQConvert.Amount(Amount));
                // Customer and Class are passed as name strings here, while ItemRef is passed as a
                // FullNameListID reference object.
                localSession.AppendRequest(xdocRequest, xelmAdd, "CustomerRef", this.Customer);
                localSession.AppendRequest(xdocRequest, xelmAdd, "ClassRef", Class);
                if (BillableStatus != enQBillableStatus.NotSet)
                    localSession.AppendRequest(xdocRequest, xelmAdd, "BillableStatus", BillableStatus.ToString());
            }
        }
    }
}
