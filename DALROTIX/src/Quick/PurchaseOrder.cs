/*
 * Maps a purchase order between request/response XML messages, this object's fields and a typed
 * dataset. Reading goes through TransferIn, which accepts only PurchaseOrderRet nodes;
 * TransferInRest then takes one child element at a time and fills vendor, ship-to, addresses,
 * totals, flags and detail lines. Add and Update both reach AddOrUpdate, which builds an add or
 * mod request, optionally appends the detail lines, sends it through the session and reloads the
 * returned record into this instance. DataList runs a filtered query, reuses one instance for each
 * returned node, and writes one order row plus its detail rows per node.
 */
using System;
using System.Xml;
using System.Collections;


namespace DALROTIX.Quick
{
    /// <summary>
    /// Represents a Purchase Order
    /// </summary>
    public class PurchaseOrder : Order
    {
        /// <summary>
        /// Setting ShipToEntityName replaces this whole reference object, while setting
        /// ShipToEntityID changes the existing one.
        /// </summary>
        protected FullNameListID fldShipToEntity;
        /// <summary>
        /// Set through the VendorMsg property, so values from Clear and from responses also pass
        /// through maxString with limit 99.
        /// </summary>
        private string fldVendorMsg;

        /// <summary>
        /// Filled only from a response's TotalAmount element and never sent in a request; it is
        /// exposed read-only through AmountTotal.
        /// </summary>
        private double TotalAmount;

        /// <summary>
        /// Always call Session.CreateFrom() before calling a constructor 
        public PurchaseOrder(Session inSession)
            : base(inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by GetOrder for returned nodes; unlike the public constructor it does not call
        /// Clear before reading the node.
        /// </summary>
        private PurchaseOrder(XmlNode inData, Session inSession)
            : base(inSession)
        {
            TransferIn(inData);
        }

        /// <summary>
        /// Writes into the existing vendor reference, while VendorName below replaces it with a new
        /// one built from the name.
        /// </summary>
        public string VendorID { get => fldEntity.ListID; set => fldEntity.ListID = value; }
        public string VendorName { get => fldEntity.FullName; set => fldEntity = new FullNameListID(value); }
        public Vendor masterVendor { get; set; }

        public string VendorEmail { get; set; }

        public System.DateTime ExpectedDate { get; set; }

        public override double AmountTotal => TotalAmount;

        public string ShipToEntityID { get => fldShipToEntity.ListID; set => fldShipToEntity.ListID = value; }
        public string ShipToEntityName { get => fldShipToEntity.FullName; set => fldShipToEntity = new FullNameListID(value); }
        public string VendorMsg { get => fldVendorMsg; set => fldVendorMsg = maxString(value, 99); }

        /// <summary>
        /// Static, so every instance shares one value, and it holds whatever the last order read by
        /// any instance contained.
        /// </summary>
        public static bool IsFullyReceived { get; set; }

        protected override string QueryRequest()
        {
            return "PurchaseOrderQueryRq";
        }

        protected override string QueryResponse()
        {
            return "PurchaseOrderQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.PurchaseOrder;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// The same level of 2.0 also feeds Query below, so both the capability check and queries
        /// use one threshold.
        /// </summary>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 2.0;
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }

        public override void AddComment(string description)
        {
            detailLines.Add(NewComment(description));
        }

        /// <summary>
        /// The comment line carries this order's ID and session; AddComment appends it to the end
        /// of detailLines.
        /// </summary>
        public override OrderDetail NewComment(string description)
        {
            PurchaseOrderDetail comment = new PurchaseOrderDetail(ID, localSession);
            comment.Description = description;
            comment.LineItemType = enObjectType.Comment;
            return comment;
        }

        /// <summary>
        /// Does nothing for purchase orders, so no sales tax row is produced.
        /// </summary>
        public override void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop)
        {
        }

        /// <summary>
        /// Builds from the session's active session, not from this instance's localSession.
        /// </summary>
        protected override Order GetOrder(XmlNode inData)
        {
            return new PurchaseOrder(inData, Session.ActiveSession);
        }

        protected override void Clear()
        {
            base.Clear();
            fldShipToEntity = new FullNameListID();
            // Zero ticks gives DateTime.MinValue.
            ExpectedDate = new DateTime(0);
            VendorMsg = "";
        }

        protected override void TransferIn(XmlNode inData)
        {
            // A null node passes this check and still reaches the base; any other element name
            // leaves the object unchanged.
            if ((inData != null) && !inData.Name.Equals("PurchaseOrderRet"))
                return;
            base.TransferIn(inData);
        }

        protected override void TransferInRest(XmlNode xnodeRet)
        {
            try
            {
                // Element names not matched below are ignored; a failure in any branch is logged
                // and not rethrown, so that element's value is skipped.
                if (xnodeRet.Name.Equals("VendorRef"))
                {
                    fldEntity = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("ShipToEntityRef"))
                {
                    fldShipToEntity = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("VendorAddress"))
                {
                    // The vendor address is kept in BillAddress and sent back as VendorAddress by
                    // AddOrUpdate.
                    BillAddress = new Address(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("ExpectedDate"))
                {
                    ExpectedDate = xmlToDateTime(xnodeRet.InnerText);
                }
                else if (xnodeRet.Name.Equals("TotalAmount"))
                {
                    // Double.Parse uses the invariant culture, so the decimal separator does not
                    // depend on the machine's locale.
                    TotalAmount = Double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("VendorMsg"))
                {
                    VendorMsg = xnodeRet.InnerText;
                }
                else if (xnodeRet.Name.Equals("IsManuallyClosed"))
                {
                    // Only the exact text "true" sets the flag; "True", "1" or an empty element
                    // give false.
                    if (xnodeRet.InnerText == "true")
                        IsManuallyClosed = true;
                    else
                        IsManuallyClosed = false;
                }
                else if (xnodeRet.Name.Equals("IsFullyReceived"))
                {
                    if (xnodeRet.InnerText == "true")
                        IsFullyReceived = true;
                    else
                        IsFullyReceived = false;
                }
                else if (xnodeRet.Name.Equals("PurchaseOrderLineRet"))
                {
                    // Lines and line groups both become PurchaseOrderDetail objects, appended in
                    // the order the elements arrive.
                    PurchaseOrderDetail detailLine = new PurchaseOrderDetail(ID, xnodeRet, localSession);
                    detailLines.Add(detailLine);
                }
                else if (xnodeRet.Name.Equals("PurchaseOrderLineGroupRet"))
                {
                    PurchaseOrderDetail detailLine = new PurchaseOrderDetail(ID, xnodeRet, localSession);
                    detailLines.Add(detailLine);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        /// <summary>
        /// addIt picks the add or mod message set; doDetails decides whether detail lines go in the
        /// same request. Returns false with a message on an update without EditSequence or when
        /// Response fails; other failures are rethrown as DALROTIXException.
        /// </summary>
        private bool AddOrUpdate(bool addIt, bool doDetails, out string message)
        {
            Double inVersion;
            XmlDocument xdocRequest;
            XmlElement xnodeRequest;
            XmlDocument xdocResponse;
            XmlNodeList xListRet;
            String strRequestName, strAddMod, strResponse;
            if (addIt)
            {
                // Add is sent at message version 2.0 and mod at 2.1; the value is handed to
                // Response below.
                inVersion = 2.0;
                strRequestName = "PurchaseOrderAddRq";
                strAddMod = "PurchaseOrderAdd";
                strResponse = "PurchaseOrderAddRs";
            }
            else
            {
                inVersion = 2.1;
                strRequestName = "PurchaseOrderModRq";
                strAddMod = "PurchaseOrderMod";
                strResponse = "PurchaseOrderModRs";
            }

            try
            {
                try
                {
                    // Every later field is appended to xnodeRequest in a fixed order, so moving an
                    // append changes the element's position in the request.
                    xdocRequest = localSession.MakeRequest(strRequestName, strAddMod, out xnodeRequest);
                    if (addIt)
                    {
                        // Blanks are disallowed only while building an add; the finally block
                        // turns them back on for every exit, including the early return and
                        // exceptions.
                        localSession.AllowBlanks = false;
                        // A name of a single space is cleared before the add.
                        if (FullName == " ")
                            SetName("");
                    }
                    else
                    {
                        localSession.AppendRequest(xdocRequest, xnodeRequest, "TxnID", ID);
                        // A mod without EditSequence returns before anything is sent.
                        if (EditSequence == null)
                        {
                            message = String.Format("Cannot update: EditSequence is blank for {0}", FullName);
                            return false;
                        }
                        localSession.AppendRequest(xdocRequest, xnodeRequest, "EditSequence", EditSequence);
                    }
                    Session.AppendRequest(xdocRequest, xnodeRequest, "VendorRef", fldEntity);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "ClassRef", fldClass);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "ShipToEntityRef", fldShipToEntity);
                    // TemplateRef is added only when the session supports version 3.0 or higher.
                    if (localSession.SupportedVersionNo >= 3.0)
                        Session.AppendRequest(xdocRequest, xnodeRequest, "TemplateRef", fldTemplate);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "TxnDate", TxnDate);
                    localSession.AppendRequest(xdocRequest, xnodeRequest, "RefNumber", FullName);
                    localSession.AppendRequest(xdocRequest, xnodeRequest, "VendorAddress", BillAddress);
                    localSession.AppendRequest(xdocRequest, xnodeRequest, "ShipAddress", ShipAddress);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "TermsRef", fldTerms);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "DueDate", DueDate);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "ExpectedDate", ExpectedDate);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "ShipMethodRef", fldShipMethod);
                    localSession.AppendRequest(xdocRequest, xnodeRequest, "FOB", FOB);

                    // IsManuallyClosed goes only into mod requests.
                    if (!addIt)
                        Session.AppendRequest(xdocRequest, xnodeRequest, "IsManuallyClosed", IsManuallyClosed);

                    localSession.AppendRequest(xdocRequest, xnodeRequest, "Memo", Memo);
                    localSession.AppendRequest(xdocRequest, xnodeRequest, "VendorMsg", VendorMsg);
                    Session.AppendRequest(xdocRequest, xnodeRequest, "IsToBePrinted", IsToBePrinted);
                    // Detail lines are appended inside the same request element, after all
                    // order-level fields.
                    if (doDetails)
                        AddOrUpdateDetails(addIt, xdocRequest, xnodeRequest);

                    // On failure, message holds whatever Response produced.
                    if (!localSession.Response(xdocRequest, strResponse, FullName, inVersion, out xdocResponse, out xListRet, out message))
                        return false;
                }
                catch (DALROTIXException cex)
                {
                    String strM;
                    strM = String.Format("Cannot add/update purchase order: {0}, {1}", FullName, cex.Message);
                    // Keeps the status code and both documents of the inner exception; any other
                    // exception becomes code 3093.
                    throw new DALROTIXException(this, 3092, strM, cex.StatusCode, cex.SourceDocument, cex.ResultDocument, cex);

                }
                catch (Exception ex)
                {
                    String strM;
                    strM = String.Format("Cannot add/update purchase order: {0}, {1}", FullName, ex.Message);
                    throw new DALROTIXException(this, 3093, strM, ex);
                }
            }
            finally
            {
                localSession.AllowBlanks = true;

            }

            try
            {
                // Only the first returned node is read, and only when it is a PurchaseOrderRet; it
                // refreshes this instance with the stored record.
                if ((xListRet.Count > 0) && xListRet.Item(0).Name.Equals("PurchaseOrderRet"))
                {
                    XmlNode xListItem = xListRet.Item(0);
                    TransferIn(xListItem);
                }
            }
            catch (Exception ex)
            {
                throw new DALROTIXException(this, 3094, String.Format("Cannot add/update purchase order {0}", FullName), ex);
            }
            // On success the message is the order's name.
            message = FullName;


            if (addIt)
                currentStatus = enUpdateStatus.Added;
            else
                currentStatus = enUpdateStatus.Changed;
            return true;
        }

        /// <summary>
        /// Each line inherits the order's AllowAddDataExt before appending itself to the request
        /// element.
        /// </summary>
        private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmDetailNode)
        {
            if (detailLines == null || detailLines.Count < 1)
                return;
            foreach (PurchaseOrderDetail detailLine in detailLines)
            {
                detailLine.AllowAddDataExt = AllowAddDataExt;
                detailLine.AddOrUpdate(addIt, xdocRequest, xelmDetailNode);
            }
        }

        /// <summary>
        /// Reorders lines by group, then item name, then original position. Each subtotal bumps the
        /// group number before and after itself, so it sits alone between its neighbours. Example:
        /// Bolt, Anchor, a subtotal, Nut get groups 0, 0, 1, 2 and come out as Anchor, Bolt,
        /// subtotal, Nut.
        /// </summary>
        public override void SortDetails()
        {
            int ctr = 0;
            int cntr = 0;
            int adjustedpage = 0;
            String srtBy;
            SortedList srtlist = new SortedList();

            if (DetailLines == null)
            {
                DALROTIXInfo.CurrentLogger.logCritical("PurchaseOrder SortDetails has null DetailLines");
                return;
            }
            if (DetailLines.Count < 2)
                return;

            foreach (PurchaseOrderDetail detailLine in DetailLines)
            {
                if (detailLine.LineItemType == enObjectType.Subtotal)
                    adjustedpage = adjustedpage + 1;
                // Group and counter are right-aligned in six characters and the name left-aligned
                // in forty, so string order follows group, then name; the counter keeps keys
                // unique when names repeat.
                srtBy = String.Format("{0,6:G}{1,-40}{2,6:G}", adjustedpage, detailLine.ItemRefName, ctr);
                srtlist.Add(srtBy, detailLine);
                if (detailLine.LineItemType == enObjectType.Subtotal)
                    adjustedpage = adjustedpage + 1;
                ctr = ctr + 1;
            }
            // The list is rebuilt from the sorted entries; ctr equals the number of lines added to
            // srtlist.
            detailLines = new ArrayList();
            for (cntr = 0; cntr < ctr; cntr++)
            {
                PurchaseOrderDetail detailLine = (PurchaseOrderDetail)srtlist.GetByIndex(cntr);
                // After sorting, every line's ID is set to "-1".
                detailLine.SetID("-1");
                detailLines.Add(detailLine);

            }

        }

        /// <summary>
        /// Sends order fields only; detail lines are not part of this update.
        /// </summary>
        public bool Update(out string message)
        {
            return Update(false, out message);
        }

        /// <summary>
        /// The detail lines as an array, in their current order.
        /// </summary>
        public PurchaseOrderDetail[] Lines()
        {
            // ArrayList.ToArray with a type throws InvalidCastException if any element is not a
            // PurchaseOrderDetail.
            return (PurchaseOrderDetail[])detailLines.ToArray(typeof(PurchaseOrderDetail));
        }

        /// <param name="orderNumber">If Null, then return an error if Name="". Otherwise use whatever is passed</param>
        public override bool Add(string orderNumber, out string message)
        {
            // A null or empty number keeps the current name; an add always sends the detail lines.
            if (orderNumber != null && orderNumber.Length > 0)
                SetName(orderNumber);
            return AddOrUpdate(true, true, out message);
        }

        public override bool Update(bool updateDetails, out string message)
        {
            return AddOrUpdate(false, updateDetails, out message);
        }

        // Dataset: create a row based on this instance varaiable
        protected virtual DALROTIXQuickPurchaseOrder.PurchaseDataRow OrderRow(DALROTIXQuickPurchaseOrder dsOrder, int loop)
        {
            // Errors while filling are logged and the row is returned as filled so far.
            DALROTIXQuickPurchaseOrder.PurchaseDataRow dr = dsOrder.PurchaseData.NewPurchaseDataRow();
            try
            {
                dr.Index = loop;
                dr.RefNumber = FullName;
                dr.OrderID = ID;
                dr.EditSequence = EditSequence;
                dr.TimeCreated = TimeCreated;
                dr.TimeModified = TimeModified;
                dr.TxnNumber = TxnNumber;
                dr.Vendor = VendorName;
                dr.Class = Class;
                dr.ShipToEntity = ShipToEntityName;
                dr.Template = Template;
                dr.TransDate = TxnDate;
                // At most six memo lines of each address are copied; further lines are dropped.
                string[] AddressArray = BillAddress.Memo;
                if (AddressArray.Length > 0)
                    dr.VendorAddress0 = AddressArray[0];
                if (AddressArray.Length > 1)
                    dr.VendorAddress1 = AddressArray[1];
                if (AddressArray.Length > 2)
                    dr.VendorAddress2 = AddressArray[2];
                if (AddressArray.Length > 3)
                    dr.VendorAddress3 = AddressArray[3];
                if (AddressArray.Length > 4)
                    dr.VendorAddress4 = AddressArray[4];
                if (AddressArray.Length > 5)
                    dr.VendorAddress5 = AddressArray[5];
                dr.VendorCity = BillAddress.City;
                dr.VendorState = BillAddress.State;
                dr.VendorPostalCode = BillAddress.PostalCode;
                dr.VendorCountry = BillAddress.Country;
                dr.VendorAddressBlock = BillAddress.Block;

                AddressArray = ShipAddress.Memo;
                if (AddressArray.Length > 0)
                    dr.ShipAddress0 = AddressArray[0];
                if (AddressArray.Length > 1)
                    dr.ShipAddress1 = AddressArray[1];
                if (AddressArray.Length > 2)
                    dr.ShipAddress2 = AddressArray[2];
                if (AddressArray.Length > 3)
                    dr.ShipAddress3 = AddressArray[3];
                if (AddressArray.Length > 4)
                    dr.ShipAddress4 = AddressArray[4];
                if (AddressArray.Length > 5)
                    dr.ShipAddress5 = AddressArray[5];
                dr.ShipCity = ShipAddress.City;
                dr.ShipState = ShipAddress.State;
                dr.ShipPostalCode = ShipAddress.PostalCode;
                dr.ShipCountry = ShipAddress.Country;
                dr.ShipAddressBlock = ShipAddress.Block;

                dr.Terms = Terms;
                dr.DueDate = DueDate;
                dr.ExpectedDate = ExpectedDate;
                dr.ShipMethod = ShipMethod;
                dr.FOB = FOB;
                dr.TotalAmount = TotalAmount;
                dr.IsManuallyClosed = IsManuallyClosed;
                // Copies the shared static value, not a per-order one.
                dr.IsFullyReceived = PurchaseOrder.IsFullyReceived;
                dr.Memo = Memo;
                dr.VendorMsg = VendorMsg;
                dr.IsToBePrinted = IsToBePrinted;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
            return dr;
        }

        // Adds this instance to the DataSet
        // outerLoop is currently a running count across many orders: it's not really needed
        public void AddOrderToDataSet(DALROTIXQuickPurchaseOrder dsOrder, int outerloop)
        {
            DALROTIXQuickPurchaseOrder.PurchaseDataRow drOrder = OrderRow(dsOrder, outerloop);

            // Only maps of the Order type apply to the order row; each writes the mapped field
            // into the column named by OptionValue, and a failing map is logged without stopping
            // the rest.
            ParmletQValue[] localMaps = GetCustomFieldMaps();
            if (localMaps != null)
                foreach (ParmletQValue qv in localMaps)
                {
                    try
                    {
                        if (qv.OptionType == enQParmUserType.Order)
                        {
                            string value = getField(qv.mapClassification());
                            drOrder[qv.OptionValue] = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        DALROTIXInfo.CurrentLogger.logError(ex.Message);
                    }
                }
            // The order row is added before its detail rows.
            dsOrder.PurchaseData.Rows.Add(drOrder);
            {
                int detailLoop = 0;
                try
                {
                    if (detailLines.Count > 0)
                    {
                        for (detailLoop = 0; detailLoop < detailLines.Count; detailLoop++)
                        {
                            // The try wraps the whole loop, so an exception in one line ends
                            // processing of the lines after it.
                            PurchaseOrderDetailOldForm aDetailLine = (PurchaseOrderDetailOldForm)detailLines[detailLoop];
                            aDetailLine.SetCustomFieldMaps(GetCustomFieldMaps());
                            aDetailLine.OrderID = ID;
                            DALROTIXQuickPurchaseOrder.DetailDataRow dr = aDetailLine.DetailRow(dsOrder, detailLoop);
                            // Lines for which DetailRow returns null get no row.
                            if (dr != null)
                                dsOrder.DetailData.Rows.Add(dr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
        }


        public static DALROTIXQuickPurchaseOrder DataList(CCRQParmCommon inUserParm, params Filter[] qryFilter)
        {
            // Collects both order-level and detail-level maps from the user parameters.
            return DataList(ParmletQValue.ReportParmList(inUserParm, enQParmUserType.Order, enQParmUserType.Detail).ToArray(), qryFilter);
        }

        /// <summary>
        /// Optional filter selection if you have it
        /// </summary>
        /// <param name="qryFilter"></param>
        /// <returns></returns>
        public static DALROTIXQuickPurchaseOrder DataList(params Filter[] qryFilter)
        {
            // A one-element array whose only entry is null.
            ParmletQValue[] qvList = new ParmletQValue[1];
            return DataList(qvList, qryFilter);
        }

        /// <param name="inParmlets"> Passed as a reference: list of all fieldMaps in multiple lists</param>
        public static DALROTIXQuickPurchaseOrder DataList(ParmletQValue[] inParmlets, params Filter[] qryFilter)
        {
            // One instance is reused: each returned node is read into it and written to the
            // dataset before the next node is read.
            PurchaseOrder txn = new PurchaseOrder(Session.ActiveSession);
            DALROTIXQuickPurchaseOrder dsOrder = new DALROTIXQuickPurchaseOrder();
            txn.SetCustomFieldMaps(inParmlets);

            int loop = 0;

            try
            {
                XmlNodeList xnlOutList = txn.Query(qryFilter);
                if (xnlOutList != null)
                {
                    foreach (XmlNode xnodeNode in xnlOutList)
                    {
                        txn.TransferIn(xnodeNode);
                        txn.AddOrderToDataSet(dsOrder, loop);
                        loop = loop + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged as critical and rethrown with code 3001, so no partial
                // dataset is returned.
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(3001, "Cannot create a DataSet", ex);
            }
            return dsOrder;
        }
    }
}
