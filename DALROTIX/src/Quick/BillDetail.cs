/*
 * Represents one item line of a bill, or an item group line that holds nested item lines. It is
 * read from a returned line element and written back into an add or modify request. The
 * three-argument constructor passes the node to the two-argument TransferIn. That method resets
 * every field through Clear, sets the group flag from the element name, fills fields from each
 * child and recurses for nested lines into groupLines. AddOrUpdate later appends an Add or Mod
 * element under a bill element supplied by the caller. For modified groups it repeats itself for
 * each nested line under that group element.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace DALROTIX.Quick {
    public class BillDetail : BaseFileObject {
        /// <summary>
        /// ListID of the owning transaction, taken from masterID, while the base object is named
        /// after the master's FullName.
        /// </summary>
        protected string fldParentTxnID;
        protected FullNameListID fldItemRef;
        protected string fldDescription;
        protected double fldQuantity;
        protected string fldUnitOfMeasure;
        protected FullNameListID fldOverrideUOMSetRef;
        protected double fldCost;
        protected double fldAmount;
        protected FullNameListID fldCustomer;
        protected FullNameListID fldClass;
        protected enQBillableStatus fldBillableStatus;
        /// <summary>
        /// True when the line came from an ItemGroupLineRet element; it selects the group or plain
        /// element names and fields in AddOrUpdate.
        /// </summary>
        protected bool fldIsGroup;
        /// <summary>
        /// Nested item lines of a group line; filled only while parsing a group element and sent
        /// only on modify.
        /// </summary>
        protected List<BillDetail> groupLines;



        public string ItemID {
            get {
                return fldItemRef.FullName;
            }
            set {
                fldItemRef = new FullNameListID(value);
            }
        }
        public string OverrideUOMSet {
            get {
                return fldOverrideUOMSetRef.FullName;
            }
            // Like the other text setters here, the value goes through maxString with a per-field
            // limit before it is stored: 31 for this and UnitOfMeasure, 4095 for Description, 209
            // for Customer and 159 for Class.
            set { fldOverrideUOMSetRef = new FullNameListID(DALROTIXConvert.maxString(value, 31)); }
        }
        public string UnitOfMeasure {
            get { return fldUnitOfMeasure; }
            set { fldUnitOfMeasure = DALROTIXConvert.maxString(value, 31); }
        }
        public string Description {
            get {
                return fldDescription;
            }
            set { fldDescription = DALROTIXConvert.maxString(value, 4095); }
        }
        public double Quantity {
            get { return fldQuantity; }
            set { fldQuantity = value; }
        }
        public double Cost {
            get { return fldCost; }
            set { fldCost = value; }
        }
        public double Amount {
            get { return fldAmount; }
            set { fldAmount = value; }
        }
        public string Customer {
            get {
                return fldCustomer.FullName;
            }
            set { fldCustomer=new FullNameListID(DALROTIXConvert.maxString(value, 209)); }
        }
        public string Class {
            get { 
                return fldClass.FullName;
            }
            set { fldClass = new FullNameListID(DALROTIXConvert.maxString(value, 159)); }
        }
        public enQBillableStatus BillableStatus {
            get { return fldBillableStatus; }
            set { fldBillableStatus = value; }
        }

        public override string ClassName() {
            return "BillDetail";
        }

        /// <summary>
        /// Builds an empty line with ID -1 and no parent transaction.
        /// </summary>
        public BillDetail(Session inSession)
            : base("", inSession) {
            Clear();
        }

        public BillDetail(FullNameListID masterID, Session inSession)
            : base(masterID.FullName, inSession) {
            Clear();
            this.fldParentTxnID = masterID.ListID;
        }

        /// <summary>
        /// Only ItemLineRet or ItemGroupLineRet nodes are parsed; a null or differently named node
        /// makes the constructor return without parsing anything.
        /// </summary>
        public BillDetail(FullNameListID masterID, XmlNode inData, Session inSession)
            : base(masterID.FullName, inSession) {
            this.fldParentTxnID = masterID.ListID;
                        
            if (inData== null) {
                return;
            }
            if ((!inData.Name.Equals("ItemLineRet")) && (!inData.Name.Equals("ItemGroupLineRet"))) {
                return;
            }
            TransferIn(inData, masterID);
        }

        protected override void UpdateCustomFieldDefinitions() {
        }
        public override enQBProduct QBProductRequired() {
            return enQBProduct.Pro;
        }
        protected override void Clear() {
            base.Clear();
            // -1 marks a line without a TxnLineID from the server; TransferIn replaces it when the
            // element carries one.
            SetID("-1");
            fldItemRef = new FullNameListID();
            fldDescription = "";
            fldQuantity = 0;
            fldCost = 0;
            fldAmount = 0;
            fldCustomer = new FullNameListID();
            fldClass = new FullNameListID();
            fldBillableStatus = enQBillableStatus.NotSet;
            fldIsGroup = false;
            fldUnitOfMeasure = "";
            fldOverrideUOMSetRef = new FullNameListID();
            groupLines = new List<BillDetail>();
        }
        protected override string QueryRequest() {
            return "";
        }
        protected override string QueryResponse() {
            return "";
        }

        public override enObjectType ObjectType() {
            return enObjectType.BillDetail;
        }
        protected override enObjectClass ObjectClass() {
            return enObjectClass.Transaction;
        }

        protected override XmlNodeList Query(params Filter[] inFilter) {
            return null;
        }

        /// <summary>
        /// The single-argument form parses nothing; line data is read through the overload that
        /// also takes the master reference.
        /// </summary>
        protected override void TransferIn(XmlNode inData) {
        }

        public override bool PassMinLevel() {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel() {
            return 1;
        }

        /// <summary>
        /// Starts from Clear, so any field whose element is absent keeps its default, and keeps the
        /// source node in originalData. ItemRef and ItemGroupRef both fill fldItemRef, and Amount
        /// and TotalAmount both fill fldAmount, so plain and group lines share the same fields.
        /// </summary>
        protected void TransferIn(System.Xml.XmlNode inData, FullNameListID masterID) {
            Clear();
            originalData = inData;
            if (inData == null) {
                return;
            }
            if (inData.Name.Equals("ItemLineRet")) {
                fldIsGroup = false;
            } else if (inData.Name.Equals("ItemGroupLineRet")) {
                fldIsGroup = true;
            } else {
                return;
            }
            if (!inData.HasChildNodes) {
                return;
            }

            System.Xml.XmlNodeList fldNodes = inData.ChildNodes;
            // Each child is handled in its own try block: a child that fails to convert is logged
            // and the remaining children are still read.
            foreach (XmlNode xnodeRet in fldNodes) {
                try {
                    if (xnodeRet.Name.Equals("TxnLineID")) {
                        SetID(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals("ItemRef")) {
                        fldItemRef = new FullNameListID(xnodeRet);
                    } else if (xnodeRet.Name.Equals("ItemGroupRef")) {
                        fldItemRef = new FullNameListID(xnodeRet);
                    } else if (xnodeRet.Name.Equals("Desc")) {
                        fldDescription = xnodeRet.InnerText;
                    } else if (xnodeRet.Name.Equals("Quantity")) {
                        fldQuantity = xmlToDouble(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals("UnitOfMeasure")) {
                        fldUnitOfMeasure = xnodeRet.InnerText;
                    } else if (xnodeRet.Name.Equals("OverrideUOMSetRef")) {
                        fldOverrideUOMSetRef = new FullNameListID(xnodeRet);
                    } else if (xnodeRet.Name.Equals("Cost")) {
                        fldCost = xmlToDouble(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals("Amount")) {
                        fldAmount = xmlToDouble(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals("TotalAmount")) {
                        fldAmount = xmlToDouble(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals("CustomerRef")) {
                        fldCustomer = new FullNameListID(xnodeRet);
                    } else if (xnodeRet.Name.Equals("ClassRef")) {
                        fldClass = new FullNameListID(xnodeRet);
                    } else if (xnodeRet.Name.Equals("BillableStatus")) {
                        // Any text other than the three listed values leaves the status at NotSet
                        // from Clear.
                        switch (xnodeRet.InnerText) {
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
                    } else if (xnodeRet.Name.Equals("ItemLineRet")) {
                        // An ItemLineRet nested inside a group element becomes its own BillDetail
                        // with the same master reference, parsed recursively.
                        groupLines.Add(new BillDetail(masterID, xnodeRet, localSession));
                    }
                } catch (Exception e) {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
                // Set inside the loop, so the line counts as initialized once any child has been
                // visited, even if that child failed.
                Initialized = true;
            }
        }
        
        /// <summary>
        /// Appends one line element under xelmBillNode in xdocRequest. addIt selects the Add or Mod
        /// element name, and fldIsGroup selects the group or plain variant. Only the Mod form
        /// carries TxnLineID, with -1 sent when the ID is empty.
        /// </summary>
        public void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmBillNode) {
            string elmntName;
            if (addIt) {
                if (fldIsGroup) {
                    elmntName = "ItemGroupLineAdd";
                } else {
                    elmntName = "ItemLineAdd";
                }
            } else {
                if (fldIsGroup) {
                    elmntName = "ItemGroupLineMod";
                } else {
                    elmntName = "ItemLineMod";
                }
            }
            XmlElement elmHas = xdocRequest.CreateElement(elmntName);
            xelmBillNode.AppendChild(elmHas);
            if (!addIt) {
                if (ID == "") SetID("-1");
                localSession.AppendRequest(xdocRequest, elmHas, "TxnLineID", ID);
            }
            if (fldIsGroup) {
                // Group lines send only the group reference; the description is written for plain
                // lines only.
                Session.AppendRequest(xdocRequest, elmHas, "ItemGroupRef", fldItemRef);
            } else {
                Session.AppendRequest(xdocRequest, elmHas, "ItemRef", fldItemRef);
                localSession.AppendRequest(xdocRequest, elmHas, "Desc", fldDescription);
            }
            // A zero quantity is replaced by 1 on the object itself before sending, so Quantity
            // reads 1 afterwards.
            if (Quantity == 0) Quantity = 1;
            localSession.AppendRequest(xdocRequest, elmHas, "Quantity", CCRQConvert.Quantity(Quantity));
            // Unit-of-measure fields are written only when the session's supported version is 7.0
            // or higher, and the override set reference only on modify.
            if (localSession.SupportedVersionNo >= 7.0) {
                localSession.AppendRequest(xdocRequest, elmHas, "UnitOfMeasure", UnitOfMeasure);
                if (!addIt) {
                    localSession.AppendRequest(xdocRequest, elmHas, "OverrideUOMSetRef", OverrideUOMSet);
                }
            }
            // On add, a group sends no nested lines; on modify, each nested line writes its own
            // Mod element under this group element.
            if (fldIsGroup) {
                if (!addIt) {
                    if (groupLines.Count > 0) {
                        foreach (BillDetail detail in groupLines) {
                            detail.AddOrUpdate(addIt, xdocRequest,elmHas);
                        }
                    }
                }
            } else {
                localSession.AppendRequest(xdocRequest, elmHas, "Cost", CCRQConvert.Price(Cost));
                localSession.AppendRequest(xdocRequest, elmHas, "Amount", CCRQConvert.Amount(Amount));
                localSession.AppendRequest(xdocRequest, elmHas, "CustomerRef", Customer);
                localSession.AppendRequest(xdocRequest, elmHas, "ClassRef", Class);
                // NotSet means no BillableStatus element is written; otherwise the enum name is
                // sent, matching the texts parsed in TransferIn.
                if (BillableStatus != enQBillableStatus.NotSet) {
                    localSession.AppendRequest(xdocRequest, elmHas, "BillableStatus", BillableStatus.ToString());
                }
            }
        }
    }
}
