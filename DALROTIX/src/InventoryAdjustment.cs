/*
 * Builds an inventory adjustment transaction, posts it, and reads the saved copy back. A caller
 * constructs it with an adjustment type, sets AccountRef and optionally CustomerRef, ClassRef and
 * Memo, adds one line per item through Adjust, and then calls Post. Post validates the header,
 * appends the header elements and then one InventoryAdjustmentLineAdd per line to an
 * InventoryAdjustmentAddRq, and sends it through the session. On success it reloads itself from
 * the returned InventoryAdjustmentRet to learn the transaction ID. InventoryAdjustmentDetail holds
 * one line, and its AdjustType chooses whether it writes a ValueAdjustment or a
 * QuantityAdjustment; both classes require version 2.0.
 */
using System;
using System.Collections.Generic;

#region using System.Xml;

using System.Xml;

#endregion

namespace DALROTIX
{
    namespace Quick
    {
        public class InventoryAdjustment
            : BaseFileObject
        {
            /// <summary>
            /// Adjust inventory for a specified item.
            /// </summary>
            /// <param name="inSession"></param>
            /// <param name="inType"></param>
            public InventoryAdjustment(Session inSession, enInventoryAdjustmentType inType)
                :
                    base("", inSession)
            {
                // Clear sets AdjustType to NotSet, so the type must be assigned after it; swapping
                // these two lines would leave every adjustment at NotSet and Post would refuse it.
                this.Clear();
                this.AdjustType = inType;
            }
            #region overrides

            public override string ClassName()
            {
                return "InventoryAdjustment";
            }
            #endregion

            #region      TxnNumber -int  Read only
            /// <summary>
            /// -1 after Clear until a TxnNumber element is read back; the setter is private, so
            /// only TransferIn changes it.
            /// </summary>
            public int TxnNumber { get; private set; }
            #endregion

            #region      AccountRef -FullNameListID
            public FullNameListID AccountRef { get; set; }
            #endregion

            #region      TxnDate -DateTime
            public System.DateTime TxnDate { get; set; }
            #endregion

            #region      Memo -String
            public string Memo { get; set; }
            #endregion

            #region      CustomerRef -FullNameListID
            public FullNameListID CustomerRef { get; set; }
            #endregion

            #region      ClassRef -FullNameListID
            public FullNameListID ClassRef { get; set; }
            #endregion

            /// <value> The type of inventory adjustment </value>
            public enInventoryAdjustmentType AdjustType { get; set; }

            #region abstract methods

            protected override void UpdateCustomFieldDefinitions()
            {
                //Do Nothing for now
            }

            protected override void Clear()
            {
                base.Clear();
                // Clear replaces the line list, so TransferIn, which calls Clear, drops any lines
                // added through Adjust and keeps only lines read from the XML.
                this.AdjustmentLines = new List<InventoryAdjustmentDetail>();
                // TxnDate starts at the current local time; Post overwrites it with its postDate
                // argument before building the request.
                TxnDate = System.DateTime.Now;
                TxnNumber = -1;
                // AccountRef starts null, and Post refuses to run until a caller sets it.
                AccountRef = null;
                Memo = "";
                CustomerRef = null;
                ClassRef = null;
                // After a successful Post, TransferIn runs this again, so AdjustType returns to
                // NotSet and must be set before the same object can post again.
                this.AdjustType = enInventoryAdjustmentType.NotSet;
            }
            protected override string QueryRequest()
            {
                return "InventoryAdjustmentQueryRq";
            }

            protected override string QueryResponse()
            {
                return "InventoryAdjustmentQueryRs";
            }

            public override enObjectType ObjectType()
            {
                return enObjectType.InventoryAdjustment;
            }

            protected override enObjectClass ObjectClass()
            {
                return enObjectClass.Transaction;
            }
            /// <summary>
            /// Transfers in the data from the XML.
            /// </summary>
            /// <param name="inData">The daata.</param>
            protected override void TransferIn(XmlNode inData)
            {
                Clear();
                originalData = inData;
                if (null == inData)
                {
                    return;
                }

                if (false == inData.HasChildNodes)
                {
                    return;
                }

                //guarded by null reference check
                XmlNodeList XMLNodes = inData.ChildNodes;

                foreach (XmlNode XMLnd in XMLNodes)
                {
                    try
                    {
                        // TxnID and RefNumber become the object's ID and name; Post hands these
                        // back as transnumber and message.
                        if (XMLnd.Name.Equals("TxnID"))
                        {
                            this.SetID(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("RefNumber"))
                        {
                            this.SetName(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("TimeCreated"))
                        {
                            this.TimeCreated = xmlToDateTime(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("TimeModified"))
                        {
                            this.TimeModified = xmlToDateTime(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("EditSequence"))
                        {
                            this.EditSequence = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("TxnNumber"))
                        {
                            TxnNumber = xmlToInt(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("AccountRef"))
                        {
                            AccountRef = new FullNameListID(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("TxnDate"))
                        {
                            TxnDate = xmlToDateTime(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("CustomerRef"))
                        {
                            CustomerRef = new FullNameListID(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("ClassRef"))
                        {
                            ClassRef = new FullNameListID(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("Memo"))
                        {
                            Memo = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("InventoryAdjustmentLineRet"))
                        {
                            // The line constructor accepts only InventoryAdjustmentLineRet nodes
                            // that contain an ItemRef; any other node stays uninitialised and is
                            // not added.
                            InventoryAdjustmentDetail tmpLine = new InventoryAdjustmentDetail(XMLnd, this.localSession);
                            if (tmpLine.IsInitialized)
                            {
                                AdjustmentLines.Add(tmpLine);
                            }
                        }
                        else if (XMLnd.Name.Equals("DataExtRet"))
                        {
                            // The extension is tagged with this.ID, which is the TxnID only if the
                            // TxnID element appeared earlier in the child order.
                            DataExtTransaction dataExt
                                = new DataExtTransaction
                                (XMLnd, this.ObjectType(), this.ID, "");
                            this.dataExtensions.Add(dataExt);
                        }
                    }
                    catch (Exception Exp)
                    {
                        DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                    }
                }
            }
            public override enQBProduct QBProductRequired()
            {
                return enQBProduct.Pro;
            }
            #endregion
            public override bool PassMinLevel()
            {
                return this.CurrentSession.VersionTest(InventoryAdjustment.MinLevel());
            }
            /// <summary>
            /// Version 2.0 is used by PassMinLevel, Query and Post.
            /// </summary>
            public static double MinLevel() { return 2.0; }

            /// <summary>
            /// Passes the 2.0 minimum to the base Query overload, as the notes below describe.
            /// </summary>
            protected override XmlNodeList Query(params Filter[] inFilter)
            {
                //We don't do a List Class because it is really a transaction
                //We don't Select by an ID, because we don't need it
                //We don't do a detail Query

                return Query(MinLevel(), inFilter);
            }

            /// <summary>
            /// Adjust the specified inventory Item
            /// </summary>
            /// <param name="itemName">The inventory Item</param>
            /// <param name="inAdjustment">The value of the adjustment.</param>
            public void Adjust(string itemName, double inAdjustment)
            {
                // The line copies the current AdjustType when it is created, so changing
                // AdjustType later does not affect lines already added.
                InventoryAdjustmentDetail NewLine
                    = new InventoryAdjustmentDetail(this.localSession);

                NewLine.AdjustType = this.AdjustType;

                // The item is referenced by full name only, with an empty list ID.
                NewLine.ItemRef = new FullNameListID("", itemName);
                // ValueNew stores the amount as the line's Value; every other type stores it as
                // Quantity. For example, with QuantityDifference, Adjust("Widget", -3) gives
                // Quantity -3 and Value 0.
                if (this.AdjustType == enInventoryAdjustmentType.ValueNew)
                {
                    NewLine.Value = inAdjustment;
                }
                else
                {
                    NewLine.Quantity = inAdjustment;
                }

                this.AdjustmentLines.Add(NewLine);
            }

            /// <summary>
            /// Adjust the specified inventory Item 
            /// </summary>
            /// <param name="itemName">Item to be adjusted.</param>
            /// <param name="inQuantity">quantity to adjust by</param>
            /// <param name="inValue">value to adjust to</param>
            public void Adjust(string itemName, double inQuantity, double inValue)
            {
                // This overload sets both numbers and QuantityAndValue, but the line's Add reads
                // QuantityAndValue only for ValueNew; with a quantity type the value is not
                // written.
                InventoryAdjustmentDetail NewLine
                    = new InventoryAdjustmentDetail(this.localSession);

                NewLine.AdjustType = this.AdjustType;

                NewLine.ItemRef = new FullNameListID("", itemName);
                NewLine.Quantity = inQuantity;
                NewLine.Value = inValue;
                NewLine.QuantityAndValue = true;

                this.AdjustmentLines.Add(NewLine);
            }

            /// <summary>
            /// Add this inventory adjustment to QuickBooks
            /// </summary>
            /// <param name="postDate">The date of the inventory adjustment.</param>
            /// <param name="message">Errors will be returned here.</param>
            /// <param name="transnumber">An ID for the transaction.</param>
            /// <returns>True if successful, false if not</returns>
            public bool Post(System.DateTime postDate, out string message, out string transnumber)
            {
                // Both outputs are set first so every early return leaves them assigned, as ""
                // unless an error message is set.
                message = "";
                transnumber = "";

                // This check runs before TxnDate is assigned, so a call refused here leaves
                // TxnDate unchanged.
                if (this.AccountRef == null)
                {
                    message = "Cannot adjust without an account";
                    DALROTIXInfo.CurrentLogger.logError(message);
                    return false;
                }
                this.TxnDate = postDate;

                // An older session is logged at info level and refused without building any XML.
                if (false == this.CurrentSession.VersionTest(MinLevel()))
                {
                    message = "This feature not available";
                    DALROTIXInfo.CurrentLogger.logInfo(message);
                    return false;
                }


                if (null == this.AccountRef)
                {
                    message = "Account required";
                    DALROTIXInfo.CurrentLogger.logCritical(message);
                    return false;
                }

                // NotSet is refused here; otherwise each line's Add would emit an empty
                // QuantityAdjustment and log a critical message.
                if (this.AdjustType == enInventoryAdjustmentType.NotSet)
                {
                    message = "Adjustment type not set";
                    DALROTIXInfo.CurrentLogger.logCritical(message);
                    return false;
                }

                // At least one line is required before a request is built.
                if (this.AdjustmentLines.Count < 1)
                {
                    message = "No adjustment lines entered";
                    DALROTIXInfo.CurrentLogger.logError(message);
                    return false;
                }
                System.Xml.XmlDocument XMLrequest;
                System.Xml.XmlElement Added;
                XmlDocument XMLresponse; //throw away
                XmlNodeList XMLResults;
                try
                {
                    // MakeRequest returns the request document and, through Added, the
                    // InventoryAdjustmentAdd element that every header and line element below is
                    // appended to.
                    XMLrequest = this.localSession.MakeRequest(
                        "InventoryAdjustmentAddRq",
                        "InventoryAdjustmentAdd", out Added);

                    //Header
                    Session.AppendRequest(XMLrequest, Added, "AccountRef", this.AccountRef);
                    // Elements appear in the request in the order they are appended: AccountRef,
                    // TxnDate, RefNumber, CustomerRef, ClassRef, Memo, then the lines.
                    Session.AppendRequest(XMLrequest, Added, "TxnDate", this.TxnDate);
                    // RefNumber carries the object's FullName; the string fields use the session
                    // instance's AppendRequest, while references and the date use the static
                    // overloads.
                    this.localSession.AppendRequest(XMLrequest, Added, "RefNumber", this.FullName);
                    Session.AppendRequest(XMLrequest, Added, "CustomerRef", this.CustomerRef);
                    Session.AppendRequest(XMLrequest, Added, "ClassRef", this.ClassRef);
                    this.localSession.AppendRequest(XMLrequest, Added, "Memo", this.Memo);
                    //Details 1 record for each
                    AddDetails(XMLrequest, Added);

                    // A false result from Response returns false with message filled in by the
                    // session. Exceptions are wrapped as DALROTIXException, including the item's
                    // FullName in the text.
                    if (false == localSession.Response(XMLrequest, "InventoryAdjustmentAddRs"
                        , this.FullName, MinLevel(), out XMLresponse,
                        out XMLResults, out message))
                    {
                        // The object is not reloaded on this path, so ID and the outputs other
                        // than message stay as they were.
                        return false;
                    }
                }
                catch (DALROTIXException Exp)
                {
                    // Session exceptions are rethrown with the QBXMLResponse code and the item's
                    // FullName; any other exception is rethrown below with the QBXML code.
                    string Errmess;
                    Errmess = string.Format("Adjustment error: {0}, {1}",
                        this.FullName, Exp.Message);

                    throw new DALROTIXException(
                        this,
                        enDALROTIXExceptionCode.QBXMLResponse,
                        Errmess, Exp);

                }
                catch (System.Exception SysExp)
                {
                    string Errmess;
                    Errmess = string.Format("Adjustment error: {0}, {1}",
                        this.FullName, SysExp.Message);

                    throw new DALROTIXException(
                        this,
                        enDALROTIXExceptionCode.QBXML, Errmess, SysExp);

                }

                try
                {
                    // If the first result is not an InventoryAdjustmentRet, or there are no
                    // results, Post still returns true with message and transnumber left as "".
                    if (0 < XMLResults.Count)
                    {
                        if (XMLResults.Item(0).Name.Equals("InventoryAdjustmentRet"))
                        {
                            XmlNode XMLNodeRet = XMLResults.Item(0);
                            // Only the first result is used; extra results are logged at info
                            // level.
                            if (1 < XMLResults.Count)
                            {
                                string Errmess;
                                Errmess = "More than 1 child node";
                                DALROTIXInfo.CurrentLogger.logInfo(Errmess);
                            }
                            // TransferIn replaces the whole object with the saved copy, so ID now
                            // holds the new TxnID and the lines are those read back.
                            this.TransferIn(XMLNodeRet); //to pick up the TxnID
                            message = this.FullName;
                            // transnumber is the TxnID and message is the RefNumber.
                            transnumber = this.ID;
                        }
                    }
                }
                catch (System.Exception Exp)
                {
                    throw new DALROTIXException(
                        this,
                        enDALROTIXExceptionCode.ProcessingXML,
                        string.Format("InventoryAdjustment Adjust error: {0}",
                        this.FullName), Exp);
                }
                // Marks the object as added after a successful send.
                this.currentStatus = enUpdateStatus.Added;   //for completeness
                return true;
            }

            /// <summary>
            /// Private, so lines enter only through Adjust or through TransferIn reading
            /// InventoryAdjustmentLineRet elements.
            /// </summary>
            private List<InventoryAdjustmentDetail> AdjustmentLines;

            private void AddDetails(System.Xml.XmlDocument xdocRequest, System.Xml.XmlElement xelmInvoiceNode)
            {
                // An empty or null list logs a critical message and appends no line elements.
                if (null == AdjustmentLines || AdjustmentLines.Count < 1)
                {
                    DALROTIXInfo.CurrentLogger.logCritical("No detail lines in adjustment");
                    return;
                }

                foreach (InventoryAdjustmentDetail line in AdjustmentLines)
                {
                    // Each line appends its own element under the InventoryAdjustmentAdd node, in
                    // the order the lines were added.
                    line.Add(xdocRequest, xelmInvoiceNode);
                }
            }

        }

        /// <summary>
        /// Holds one line of an adjustment: the item, a quantity, a value and the type that decides
        /// how Add writes them.
        /// </summary>
        public class InventoryAdjustmentDetail : BaseFileObject
        {
            /// <summary>
            /// Adjust one inventory item. will be one of a number of lines inthe adjustment.
            /// </summary>
            /// <param name="inSession"></param>
            public InventoryAdjustmentDetail
                (Session inSession)
                :
                    base(" ", inSession)
            {
                // Clear sets the ID to a single space and the type to NotSet; the parent's Adjust
                // copies its own type in afterwards.
                this.Clear();
            }

            internal InventoryAdjustmentDetail
                (XmlNode inData, Session inSession)
                : base(" ", inSession)
            {
                // Any node not named InventoryAdjustmentLineRet is replaced by null, so TransferIn
                // stops after clearing and IsInitialized stays false.
                if (false == inData.Name.Equals("InventoryAdjustmentLineRet"))
                    inData = null;
                TransferIn(inData);
            }
            #region abstract methods

            //We just need to  fill it in with whatever is passed to us


            protected override void UpdateCustomFieldDefinitions()
            {
                //Do Nothing for now
            }

            protected override string QueryRequest()
            {
                return "Rq";
            }

            protected override string QueryResponse()
            {
                return "Rs";
            }

            public override enObjectType ObjectType()
            {
                return enObjectType.InventoryAdjustmentDetail;
            }

            protected override enObjectClass ObjectClass()
            {
                return enObjectClass.Transaction;
            }



            protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
            {
                // Returns null for any filter; lines are read through the parent's
                // InventoryAdjustmentLineRet elements instead.
                return null;  //Doesn't actually work
            }

            public override bool PassMinLevel()
            {
                return this.CurrentSession.VersionTest(InventoryAdjustmentDetail.MinLevel());
            }
            /// <summary>
            /// Matches the parent's 2.0 level.
            /// </summary>
            public static double MinLevel() { return 2.0; }

            /// <summary>true if initialized</summary>
            public bool IsInitialized
            {
                // Becomes true only when TransferIn read an ItemRef; the parent uses it to decide
                // which returned lines to keep.
                get { return this.Initialized; }
            }

            /// <summary>Transaction line ID</summary> 
            public string TxnLineID { get; set; }

            /// <summary>Inventory  Item</summary> 
            public FullNameListID ItemRef { get; set; }

            /// <summary>Quantity Difference</summary> 
            public double Quantity { get; set; }

            /// <summary>Value difference</summary> 
            public double Value { get; set; }

            /// <value>The type of inventory adjustment</value>
            public enInventoryAdjustmentType AdjustType { get; set; }

            /// <summary>If true passes both quantity and value</summary>
            public bool QuantityAndValue { get; set; }

            protected virtual void Clear()
            {
                base.Clear();
                // The ID is a single space, matching the " " name passed to the base constructor.
                this.SetID(" ");
                TxnLineID = "";
                ItemRef = null;
                Quantity = 0.0;
                Value = 0.0;
                AdjustType = enInventoryAdjustmentType.NotSet;
                QuantityAndValue = false;

            }
            /// <summary>
            /// Transfers in the passed in XML.
            /// </summary>
            /// <param name="inData">The data.</param>
            protected override void TransferIn(XmlNode inData)
            {
                // Tracks the one element a line must have for the parsed data to be kept.
                bool hasItemRef = false;  //Some fields required.
                Clear();
                originalData = inData;
                if (null == inData)
                {
                    return;
                }

                if (false == inData.HasChildNodes)
                {
                    return;
                }

                //guarded by null reference check
                XmlNodeList XMLNodes = inData.ChildNodes;

                foreach (XmlNode XMLnd in XMLNodes)
                {
                    try
                    {
                        if (XMLnd.Name.Equals("TxnLineID"))
                        {
                            // The TxnLineID element is stored through SetID; the TxnLineID
                            // property keeps the "" that Clear gave it.
                            this.SetID(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("ItemRef"))
                        {
                            ItemRef = new FullNameListID(XMLnd);
                            hasItemRef = true;
                        }
                        else if (XMLnd.Name.Equals("QuantityDifference"))
                        {
                            // double.Parse uses the invariant culture, so the decimal separator is
                            // a dot. A parse failure is logged and the field stays at 0.
                            Quantity = double.Parse(XMLnd.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (XMLnd.Name.Equals("ValueDifference"))
                        {
                            // Parsed with the invariant culture, like QuantityDifference; a
                            // failure is logged and Value stays 0.
                            Value = double.Parse(XMLnd.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    catch (Exception Exp)
                    {
                        DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                    }
                }

                // Without an ItemRef, every parsed value is discarded and originalData is dropped,
                // so the line counts as uninitialised.
                if (false == hasItemRef)
                {
                    this.Clear();
                    this.originalData = null;
                }
                else
                {
                    this.Initialized = true;
                }
            }

            internal void Add(System.Xml.XmlDocument xdocRequest
                , System.Xml.XmlElement xelmAdjustNode)
            {
                // Each line becomes one InventoryAdjustmentLineAdd appended to the parent's add
                // node, with ItemRef as its first child.
                System.Xml.XmlElement MakeAsset = xdocRequest.CreateElement("InventoryAdjustmentLineAdd");
                xelmAdjustNode.AppendChild(MakeAsset);

                Session.AppendRequest(xdocRequest, MakeAsset, "ItemRef", this.ItemRef);
                // ValueNew writes a ValueAdjustment: NewQuantity only when QuantityAndValue is
                // set, then NewValue. With Quantity 12, Value 30.5 and QuantityAndValue true, this
                // gives NewQuantity "12" and NewValue "30.50".
                if (AdjustType == enInventoryAdjustmentType.ValueNew)
                {
                    System.Xml.XmlElement XMLQty;

                    XMLQty = xdocRequest.CreateElement("ValueAdjustment");
                    MakeAsset.AppendChild(XMLQty);
                    if (this.QuantityAndValue)
                    {
                        localSession.AppendRequest(xdocRequest,
                            XMLQty, "NewQuantity", CCRQConvert.Quantity(this.Quantity));
                    }
                    localSession.AppendRequest(xdocRequest,
                        XMLQty, "NewValue", CCRQConvert.Amount(this.Value));
                }
                else
                {
                    System.Xml.XmlElement XMLQty;

                    XMLQty = xdocRequest.CreateElement("QuantityAdjustment");
                    MakeAsset.AppendChild(XMLQty);
                    // QuantityNew writes NewQuantity and QuantityDifference writes
                    // QuantityDifference, both formatted by CCRQConvert.Quantity, so -2.5 becomes
                    // "-2.5".
                    if (this.AdjustType == enInventoryAdjustmentType.QuantityNew)
                    {
                        localSession.AppendRequest(xdocRequest,
                            XMLQty, "NewQuantity", CCRQConvert.Quantity(this.Quantity));
                    }
                    else if (this.AdjustType == enInventoryAdjustmentType.QuantityDifference)
                    {
                        localSession.AppendRequest(xdocRequest,
                            XMLQty, "QuantityDifference", CCRQConvert.Quantity(this.Quantity));
                    }
                    else
                    {
                        // Any other type, including NotSet, leaves the QuantityAdjustment element
                        // empty and logs a critical message.
                        DALROTIXInfo.CurrentLogger.logCritical("Invalid Adjustment Type");
                    }
                }
            }
            #endregion abstract methods
            #region overrides

            public override string ClassName()
            {
                return "InventoryAdjustmentDetail";
            }

            public override enQBProduct QBProductRequired()
            {
                return enQBProduct.Pro;
            }
            #endregion overrides

        }
    }
}
