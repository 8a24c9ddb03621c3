/*
 * Represents one estimate line or line group, read from EstimateLineRet or EstimateLineGroupRet
 * XML and written back as add or modify request elements. It extends OrderDetail with a markup
 * held either as an amount or as a percent, plus a flag telling which form applies. Parsing runs
 * from TransferIn into OrderDetail.TransferIn, which reads the shared line elements and passes the
 * others to TransferInRest here. TransferInRest takes the markup values and turns each nested
 * EstimateLineRet of a group into a child EstimateDetail in GroupLines. AddOrUpdate then writes
 * the line, or the group and on modify its children, under an element the caller supplies.
 */
using System;
using System.Collections;
using System.Xml;

namespace DALROTIX.Quick
{
    public class EstimateDetail : OrderDetail
    {
        /// <summary>
        /// Markup as a plain amount. The setters and TransferInRest keep it paired with
        /// fldIsMarkupRatePercent, which decides whether AddOrUpdate sends this value or
        /// fldMarkupRatePercent.
        /// </summary>
        private double fldMarkupRate;
        private double fldMarkupRatePercent;
        private bool fldIsMarkupRatePercent;

        /// <summary>
        /// Setting the amount form zeroes the percent and clears the flag, so through the setters
        /// at most one form is nonzero. For example, MarkupRate = 2.5 after MarkupRatePercent = 10
        /// leaves 2.5, 0.0 and false.
        /// </summary>
        public double MarkupRate
        {
            get { return fldMarkupRate; }
            set
            {
                fldMarkupRate = value;
                fldMarkupRatePercent = 0.0;
                fldIsMarkupRatePercent = false;
            }
        }
        /// <summary>
        /// Mirror of MarkupRate. Setting 10 here zeroes MarkupRate and sets the flag, so
        /// AddOrUpdate later writes only a MarkupRatePercent element.
        /// </summary>
        public double MarkupRatePercent
        {
            get { return fldMarkupRatePercent; }
            set
            {
                fldMarkupRatePercent = value;
                fldMarkupRate = 0.0;
                fldIsMarkupRatePercent = true;
            }
        }
        public bool IsMarkupRatePercent
        {
            get { return fldIsMarkupRatePercent; }
        }


        public EstimateDetail(Session inSession)
            : base(inSession)
        {
            this.Clear();
        }
        /// <summary>
        /// The base constructor copies the row's columns and uses ratetype to pick which of Amount,
        /// RatePercent or Rate to take. Clear is not called on this path, so the markup fields keep
        /// their type defaults of zero and false.
        /// </summary>
        public EstimateDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
            : base(workRow, ratetype, inSession)
        { }

        /// <summary>
        /// Create a Detail associated with a master invoice.
        /// </summary>
        internal EstimateDetail(string masterInvoiceID, Session inSession)
            : base(inSession)
        {
            // Clear resets OrderID to an empty string, so the master ID has to be assigned after
            // it.
            this.Clear();
            this.OrderID = masterInvoiceID;
        }

        /// <summary>
        /// Create a Detail associated with a master Estimate
        /// and passed from a XML element.
        /// </summary>
        internal EstimateDetail(string masterEstimateID, XmlNode inData, Session inSession)
            : base(inSession)
        {
            // Set before the name checks, so a null or unrecognised node still gives a line tied
            // to the master estimate, carrying the defaults from the base constructor's Clear.
            this.OrderID = masterEstimateID;
            if (inData == null)
                return;
            if (!inData.Name.Equals("EstimateLineRet") && !inData.Name.Equals("EstimateLineGroupRet"))
                return;
            this.TransferIn(inData, masterEstimateID);
        }
        public override string ClassName()
        {
            return "EstimateDetail";
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1.0;
        }

        /// <summary>
        /// Resets the markup to the amount form with a zero value, then lets the base reset the
        /// shared line fields. This runs from the base constructor and from OrderDetail.TransferIn.
        /// </summary>
        protected override void Clear()
        {
            fldIsMarkupRatePercent = false;
            fldMarkupRatePercent = 0.0;
            fldMarkupRate = 0.0;
            base.Clear();
        }

        protected override string QueryRequest()
        {
            return "Rq";
        }
        protected override string QueryResponse()
        {
            return "Rs";
        }
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.EstimateDetail;
        }
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }
        protected override void TransferIn(XmlNode inData)
        {

        }
        protected override void TransferIn(XmlNode inData, string parentOrderID)
        {
            // A fresh list is created even when the node is rejected below, so GroupLines is never
            // left holding children from an earlier parse.
            GroupLines = new ArrayList();
            if (inData == null)
                return;
            if (!inData.Name.Equals("EstimateLineRet") && !inData.Name.Equals("EstimateLineGroupRet"))
                return;
            // The base clears the object and reads the shared line elements. It routes every other
            // child, including markup values and nested EstimateLineRet elements, to
            // TransferInRest.
            base.TransferIn(inData, parentOrderID);
            // This must come after the base call, because the Clear inside that call resets
            // fldIsGroup to false.
            if (inData.Name.Equals("EstimateLineGroupRet"))
            {
                fldIsGroup = true;
            }
        }
        protected override void TransferInRest(XmlNode xnodeRet)
        {
            try
            {
                // Each markup element sets the flag to its own form but does not zero the other
                // value. If both elements appear, the later one decides which form AddOrUpdate
                // writes.
                if (xnodeRet.Name.Equals("MarkupRate"))
                {
                    fldMarkupRate = xmlToDouble(xnodeRet.InnerText);
                    fldIsMarkupRatePercent = false;
                }
                else if (xnodeRet.Name.Equals("MarkupRatePercent"))
                {
                    fldMarkupRatePercent = xmlToDouble(xnodeRet.InnerText);
                    fldIsMarkupRatePercent = true;
                }
                else if (xnodeRet.Name.Equals("EstimateLineRet"))
                {
                    // A nested line inside a group becomes its own EstimateDetail carrying the
                    // group's OrderID. It is parsed by the XML constructor and kept in GroupLines,
                    // which AddOrUpdate walks when modifying.
                    EstimateDetail estGroupLine = new EstimateDetail(this.OrderID, xnodeRet, this.localSession);
                    GroupLines.Add(estGroupLine);
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
        }
        /// <summary>
        /// Appends one child under xelmInvoiceNode: a group element when fldIsGroup is set,
        /// otherwise a single line element. Elements are appended in call order, so moving a call
        /// changes their order in the request. A true addIt selects the Add names and allows data
        /// extensions; false selects the Mod names and adds a TxnLineID.
        /// </summary>
        public void AddOrUpdate(
            bool addIt,
            XmlDocument xdocRequest,
            XmlElement xelmInvoiceNode)
        {
            // nameAdd holds the group element name and nameMod the single-line element name, in
            // either mode.
            string nameAdd;
            string nameMod;
            if (addIt)
            {
                nameAdd = "EstimateLineGroupAdd";
                nameMod = "EstimateLineAdd";
            }
            else
            {
                nameAdd = "EstimateLineGroupMod";
                nameMod = "EstimateLineMod";
            }
            if (this.fldIsGroup)
            {
                XmlElement xelmGroupRet = xdocRequest.CreateElement(nameAdd);
                xelmInvoiceNode.AppendChild(xelmGroupRet);
                if (!addIt)
                {
                    // An empty ID is replaced by "-1" on the object itself before TxnLineID is
                    // written.
                    if (ID == "")
                        this.SetID("-1");
                    localSession.AppendRequest(xdocRequest, xelmGroupRet, "TxnLineID", this.ID);
                }
                Session.AppendRequest(xdocRequest, xelmGroupRet, "ItemGroupRef", this.fldItemRef);
                // A zero quantity is rewritten to 1 on this object, so the group element never
                // carries 0.
                if (Quantity == 0)
                    Quantity = 1;
                Session.AppendRequest(xdocRequest, xelmGroupRet, "Quantity", Quantity);
                // Data extensions are sent only on add, and only when AllowAddDataExt passed its
                // version check. Each extension with a non-blank value becomes a DataExt element
                // holding its owner, name and value.
                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction ext in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(ext.ExtFieldValue))
                                {
                                    XmlElement xelmDataExtAdd = xdocRequest.CreateElement("DataExt");
                                    xelmGroupRet.AppendChild(xelmDataExtAdd);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "OwnerID", ext.ID);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "DataExtName", ext.FullName);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "DataExtValue", ext.ExtFieldValue);

                                }
                            }
                        }

                    }
                }
                // Child lines are written inside the group element only when modifying. On add,
                // the group element holds only ItemGroupRef, Quantity and any data extensions.
                if (!addIt && this.GroupLines != null && this.GroupLines.Count > 0)
                {

                    foreach (EstimateDetail line in this.GroupLines)
                    {
                        line.AddOrUpdate(addIt, xdocRequest, xelmGroupRet);
                    }
                }
            }
            else
            {
                XmlElement xelmLineAdd = xdocRequest.CreateElement(nameMod);
                xelmInvoiceNode.AppendChild(xelmLineAdd);
                if (!addIt)
                {
                    if (ID == "")
                        this.SetID("-1");
                    localSession.AppendRequest(xdocRequest, xelmLineAdd, "TxnLineID", this.ID);
                }
                // Comment lines carry no ItemRef and skip the whole block below. They therefore
                // send only TxnLineID on modify, Desc and any data extensions.
                if (this.LineItemType != enObjectType.Comment)
                    Session.AppendRequest(xdocRequest, xelmLineAdd, "ItemRef", this.fldItemRef);
                localSession.AppendRequest(xdocRequest, xelmLineAdd, "Desc", this.Description);
                if (this.LineItemType != enObjectType.Comment)
                {
                    if (Item.QtyUpdate(this.LineItemType))
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "Quantity", CCRQConvert.Quantity(this.Quantity));
                    }
                    // UnitOfMeasure is sent only when the session version is at least 7.0 and a
                    // unit is set. The override set reference follows it only on modify.
                    if (localSession.SupportedVersionNo >= 7.0 && !DALROTIXConvert.IsBlank(fldUnitOfMeasure))
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "UnitOfMeasure", UOM);
                        if (!addIt) // add not in spreadsheet, must have uom from query to add
                            if (fldUOMSet != null)
                                Session.AppendRequest(xdocRequest, xelmLineAdd, "OverrideUOMSetRef", fldUOMSet);
                    }

                    // Subtotal lines send no rate here and, further down, no Amount. Sales tax
                    // lines are switched to the Amount rate type on the object itself, so like
                    // Amount-type lines they send no rate element.
                    if (this.LineItemType != enObjectType.Subtotal)
                    {
                        if (this.LineItemType == enObjectType.SalesTax)
                        {
                            this.fldRateType = enOrderRate.Amount;
                        }
                        if (this.RateType == enOrderRate.RatePercent)
                        {
                            localSession.AppendRequest(xdocRequest, xelmLineAdd, "RatePercent", CCRQConvert.Percent(this.RatePercent));
                        }
                        else if (this.RateType == enOrderRate.Rate)
                        {
                            localSession.AppendRequest(xdocRequest, xelmLineAdd, "Rate", CCRQConvert.Price(this.Rate));
                        }
                        else if (this.RateType == enOrderRate.PriceLevel)
                        {
                            // PriceLevel lines send their Rate as a Rate element, exactly as Rate
                            // lines do.
                            localSession.AppendRequest(xdocRequest, xelmLineAdd, "Rate", CCRQConvert.Price(this.Rate));
                        }
                    }
                    if (this.fldClass != null) //void bug
                        Session.AppendRequest(xdocRequest, xelmLineAdd, "ClassRef", fldClass);
                    if (this.LineItemType != enObjectType.Subtotal)
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "Amount", CCRQConvert.Amount(this.Amount));
                    }
                    if (this.fldSalesTaxCode != null && this.LineItemType != enObjectType.SalesTax) //void bug
                        Session.AppendRequest(xdocRequest, xelmLineAdd, "SalesTaxCodeRef", this.fldSalesTaxCode);
                    // At most one markup element is written: MarkupRate when the flag is clear and
                    // the amount is nonzero, MarkupRatePercent when the flag is set and the
                    // percent is nonzero. A zero markup sends neither.
                    if (this.fldMarkupRate != 0.0 && !this.fldIsMarkupRatePercent)
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "MarkupRate", CCRQConvert.Price(this.fldMarkupRate));
                    }
                    if (this.fldMarkupRatePercent != 0.0 && this.fldIsMarkupRatePercent)
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "MarkupRatePercent", CCRQConvert.Percent(this.fldMarkupRatePercent));
                    }
                    if (localSession.SupportedVersionNo >= 6.0)
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "Other1", this.fldOther1);
                        localSession.AppendRequest(xdocRequest, xelmLineAdd, "Other2", this.fldOther2);
                    }
                }
                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction ext in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(ext.ExtFieldValue))
                                {
                                    XmlElement xelmDataExtAdd = xdocRequest.CreateElement("DataExt");
                                    xelmLineAdd.AppendChild(xelmDataExtAdd);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "OwnerID", ext.ID);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "DataExtName", ext.FullName);
                                    localSession.AppendRequest(xdocRequest, xelmDataExtAdd, "DataExtValue", ext.ExtFieldValue);

                                }
                            }
                        }

                    }
                }
            }
        }
        public override bool updateField(
            QuickFieldMap theField, string Value,
            out string message)
        {
            // Field updates are routed as estimate transactions, keyed by the parent OrderID and
            // this line's ID.
            return this.updateFieldTransaction(theField, enObjectType.Estimate,
                    this.OrderID, this.ID, Value, out message);
        }
    }
}
