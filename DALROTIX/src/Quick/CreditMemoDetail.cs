/*
 * Represents one line or line group of a credit memo. It loads from CreditMemoLineRet or
 * CreditMemoLineGroupRet nodes and appends its own Add or Mod element to a request document that
 * the owning memo builds. A group node sets the group flag and collects its nested line nodes into
 * GroupLines as further CreditMemoDetail objects. When written, a group sends its item group
 * reference and quantity, plus its nested lines on a modify. A plain line sends item, description,
 * quantity, rate or percent, amount and other fields, depending on line type and session version.
 * Query returns null, so lines are only loaded through their memo.
 */
using System;
using System.Collections;
using System.Xml;

namespace DALROTIX.Quick
{
    public class CreditMemoDetail : OrderDetail
    {
        /// <summary>
        /// Clear resets it to 0, and this class neither reads it from XML nor writes it to a
        /// request.
        /// </summary>
        public double backOrder { get; set; }

        public override string ClassName()
        {
            return "CreditMemoDetail";
        }

        public CreditMemoDetail(Session inSession)
            : base(inSession)
        {
            Clear();
        }

        /// <summary>
        /// Builds the line from a dataset detail row and a rate type, without calling Clear.
        /// </summary>
        public CreditMemoDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
            : base(workRow, ratetype, inSession)
        {
        }

        /// <summary>
        /// Ties a cleared line to the memo whose ID is given.
        /// </summary>
        public CreditMemoDetail(String masterCreditMemoID, Session inSession)
            : base(inSession)
        {
            Clear();
            OrderID = masterCreditMemoID;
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
            // Lines need at least version 1.0, lower than the memo's own minimum.
            return 1.0;
        }

        /// <summary>
        /// OrderID is set even when the node is null or has another name. In those cases nothing
        /// else is loaded from the node.
        /// </summary>
        internal CreditMemoDetail(String masterCreditMemoID, XmlNode inData, Session inSession)
            : base(inSession)
        {
            OrderID = masterCreditMemoID;
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("CreditMemoLineRet") && !inData.Name.Equals("CreditMemoLineGroupRet"))
            {
                return;
            }
            TransferIn(inData, masterCreditMemoID);
        }

        protected override void Clear()
        {
            base.Clear();
            backOrder = 0;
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
            return enObjectType.CreditMemoDetail;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }
        protected override XmlNodeList Query(params DALROTIX.Quick.Filter[] inFilter)
        {
            return null;
        }

        /// <summary>
        /// Left empty because loading a line needs the master memo ID, so only the two-argument
        /// form reads data.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
        }

        protected override void TransferIn(XmlNode inData, String masterCreditMemoID)
        {
            // GroupLines is replaced on every call, so nested lines from an earlier load are
            // dropped even when the node is then rejected.
            GroupLines = new ArrayList();
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("CreditMemoLineRet") && !inData.Name.Equals("CreditMemoLineGroupRet"))
            {
                return;
            }
            base.TransferIn(inData, masterCreditMemoID);
            OrderID = masterCreditMemoID;
            // Only a group node marks the line as a group, and that flag chooses the group branch
            // when the line is written.
            if (inData.Name.Equals("CreditMemoLineGroupRet"))
            {
                fldIsGroup = true;
            }
        }

        /// <summary>
        /// Collects only nested CreditMemoLineRet children, which a group node contains. A child
        /// that fails is logged, and the others are still added.
        /// </summary>
        protected override void TransferInRest(System.Xml.XmlNode xnodeRet)
        {
            try
            {
                if (xnodeRet.Name.Equals("CreditMemoLineRet"))
                {
                    CreditMemoDetail line = new CreditMemoDetail(OrderID, xnodeRet, localSession);
                    GroupLines.Add(line);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            String myTag;
            String lineTag;

            // Chooses Add or Mod element names for both the group and the plain line form.
            if (addIt)
            {
                myTag = "CreditMemoLineGroupAdd";
                lineTag = "CreditMemoLineAdd";
            }
            else
            {
                myTag = "CreditMemoLineGroupMod";
                lineTag = "CreditMemoLineMod";
            }

            if (fldIsGroup)
            {
                XmlElement dataElem;
                XmlElement tempElem = xdocRequest.CreateElement(myTag);
                    xelmInvoiceNode.AppendChild(tempElem);
                // On a modify, an empty ID becomes "-1" before TxnLineID is appended, so lines
                // added during a modify carry "-1".
                if (!addIt)
                {
                    if (ID == "")
                    {
                        SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, tempElem, "TxnLineID", ID);
                }
                Session.AppendRequest(xdocRequest, tempElem, "ItemGroupRef", fldItemRef);
                // A group quantity of 0 is changed to 1 on the object itself before it is sent.
                if (Quantity == 0)
                {
                    Quantity = 1;
                }
                Session.AppendRequest(xdocRequest, tempElem, "Quantity", Quantity);

                // Data extensions are sent only on adds with AllowAddDataExt on. Blank values are
                // skipped, and each remaining one becomes a DataExt element with owner, name and
                // value.
                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction de in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                                {
                                    dataElem = xdocRequest.CreateElement("DataExt");
                                    tempElem.AppendChild(dataElem);
                                    localSession.AppendRequest(xdocRequest, dataElem, "OwnerID", de.ID);
                                    localSession.AppendRequest(xdocRequest, dataElem, "DataExtName", de.FullName);
                                    localSession.AppendRequest(xdocRequest, dataElem, "DataExtValue", de.ExtFieldValue);
                                }
                            }
                        }
                    }
                }

                // Nested lines are written only on a modify. An add sends just the group
                // reference, the quantity and any data extensions.
                if (!addIt)
                {
                    if (GroupLines != null && GroupLines.Count > 0)
                    {
                        foreach (CreditMemoDetail detail in GroupLines)
                        {
                            detail.AddOrUpdate(addIt, xdocRequest, tempElem);
                        }
                    }
                }
            }
            else
            {
                XmlElement dataElem;
                XmlElement tempElem = xdocRequest.CreateElement(lineTag);
                xelmInvoiceNode.AppendChild(tempElem);
                if (!addIt)
                {
                    if (ID == "")
                    {
                        SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, tempElem, "TxnLineID", ID);
                }
                // A comment line sends only Desc, plus TxnLineID on a modify and data extensions
                // on an add.
                if (LineItemType != enObjectType.Comment)
                {
                    Session.AppendRequest(xdocRequest, tempElem, "ItemRef", fldItemRef);
                }

                localSession.AppendRequest(xdocRequest, tempElem, "Desc", Description);
                if (LineItemType != enObjectType.Comment)
                {
                    // Quantity is sent only when Item.QtyUpdate allows it for this line type.
                    if (Item.QtyUpdate(LineItemType))
                    {
                        localSession.AppendRequest(xdocRequest, tempElem, "Quantity", CCRQConvert.Quantity(Quantity));
                    }
                    // UnitOfMeasure needs version 7 or higher and a non-blank unit.
                    // OverrideUOMSetRef is added only on a modify, and only when a UOM set is
                    // present.
                    if (localSession.SupportedVersionNo >= 7)
                    {
                        if (!DALROTIXConvert.IsBlank(fldUnitOfMeasure))
                        {
                            localSession.AppendRequest(xdocRequest, tempElem, "UnitOfMeasure", UOM);
                            if (!addIt)
                            {
                                if (fldUOMSet != null)
                                {
                                    Session.AppendRequest(xdocRequest, tempElem, "OverrideUOMSetRef", fldUOMSet);
                                }
                            }
                        }
                    }
                    // Subtotal lines send neither rate nor amount. A sales-tax line's rate type is
                    // permanently set to Amount, so it sends Rate rather than RatePercent.
                    if (LineItemType != enObjectType.Subtotal)
                    {
                        if (LineItemType == enObjectType.SalesTax)
                        {
                            fldRateType = enOrderRate.Amount;
                        }
                        if (RateType == enOrderRate.RatePercent)
                        {
                            localSession.AppendRequest(xdocRequest, tempElem, "RatePercent", CCRQConvert.Percent(RatePercent));
                        }
                        else
                        {
                            localSession.AppendRequest(xdocRequest, tempElem, "Rate", CCRQConvert.Price(Rate));
                        }
                    }

                    if (fldClass != null)
                    {
                        Session.AppendRequest(xdocRequest, tempElem, "ClassRef", fldClass);
                    }
                    if (LineItemType != enObjectType.Subtotal)
                    {
                        localSession.AppendRequest(xdocRequest, tempElem, "Amount", CCRQConvert.Amount(Amount));
                    }
                    Session.AppendRequest(xdocRequest, tempElem, "ServiceDate", ServiceDate);
                    if (fldSalesTaxCode != null)
                    {
                        Session.AppendRequest(xdocRequest, tempElem, "SalesTaxCodeRef", fldSalesTaxCode);
                    }

                    // Other1 and Other2 are sent only at version 6 or higher.
                    if (localSession.SupportedVersionNo >= 6)
                    {
                        localSession.AppendRequest(xdocRequest, tempElem, "Other1", fldOther1);
                        localSession.AppendRequest(xdocRequest, tempElem, "Other2", fldOther2);
                    }
                }
                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction de in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                                {
                                    dataElem = xdocRequest.CreateElement("DataExt");
                                    tempElem.AppendChild(dataElem);
                                    localSession.AppendRequest(xdocRequest, dataElem, "OwnerID", de.ID);
                                    localSession.AppendRequest(xdocRequest, dataElem, "DataExtName", de.FullName);
                                    localSession.AppendRequest(xdocRequest, dataElem, "DataExtValue", de.ExtFieldValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        public override bool updateField(QuickFieldMap theField, String Value, out String message)
        {
            // A field change is applied as a credit-memo transaction update, identified by the
            // memo's OrderID and this line's ID.
            return updateFieldTransaction(theField, enObjectType.CreditMemo, OrderID, ID, Value, out message);
        }
    }
}
