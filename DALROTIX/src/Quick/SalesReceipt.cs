/*
 * Represents a sales receipt transaction. It builds receipts from returned XML nodes, lists them
 * through queries, reorders their detail lines, and writes add or modify request XML for a receipt
 * and its lines. TransferIn keeps only SalesReceiptRet nodes, and TransferInRest handles the
 * receipt-specific child elements, turning each line or line-group node into a SalesReceiptDetail.
 * AddOrUpdate appends the header fields in a fixed sequence, then the detail lines, then sends the
 * request; on success it can reload itself from the returned record. SalesReceiptDetail does the
 * same work for one line or one group, and a group nests its child lines in GroupLines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
   /// <summary>
   /// SalesReceipt
   /// </summary>
   public class SalesReceipt: Order
   {

      #region Data Entry Fields
      /// <summary>
      /// CheckNumber
      /// </summary>
      public string CheckNumber
      {
         // Cleared to an empty string by Clear and always sent as the CheckNumber element by
         // AddOrUpdate.
         get;
         set;
      }

      /// <summary>
      /// Null means no payment method: the getter returns an empty string and AddOrUpdate leaves
      /// PaymentMethodRef out of the request.
      /// </summary>
      private FullNameListID _PaymentMethod=null;
      /// <summary>
      ///  PaymentMethod
      /// </summary>
      public string PaymentMethod
      {
         get
         {
            if (_PaymentMethod == null)
            {
               return "";
            }
            return _PaymentMethod.FullName;
         }
         set
         {
            // Any assigned value, even an empty string, creates a reference, so AddOrUpdate will
            // send PaymentMethodRef from then on.
            _PaymentMethod = new FullNameListID(value);
         }
      }

      /// <summary>
      /// Null means no deposit account: the getter returns an empty string and AddOrUpdate leaves
      /// DepositToAccountRef out.
      /// </summary>
      private FullNameListID _DepositToAccount = null;
      /// <summary>
      /// Deposit To Account
      /// </summary>
      public string DepositToAccount
      {
         get
         {
            if (_DepositToAccount == null)
            {
               return "";
            }
            return _DepositToAccount.FullName;
         }
         set
         {
            // As with PaymentMethod, any assignment makes the reference non-null, so
            // DepositToAccountRef will be sent.
            _DepositToAccount = new FullNameListID(value);
         }
      }

      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="inSession"></param>
      public SalesReceipt(Session inSession)
         : base(inSession)
      {
         // Runs after the base constructor and resets the receipt's own fields to empty or null.
         Clear();
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="inData"></param>
      /// <param name="inSession"></param>
      private SalesReceipt(XmlNode inData, Session inSession)
         : base(inSession)
      {
         // Used by List, TxnList and GetOrder to build a receipt from one returned node.
         TransferIn(inData);
      }

      /// <summary>
      /// ClassName
      /// </summary>
      /// <returns></returns>
      public override string ClassName()
      {
         return "SalesReceipt";
      }

      /// <summary>
      /// QueryRequest
      /// </summary>
      /// <returns></returns>
      protected override string QueryRequest()
      {
         return "SalesReceiptQueryRq";
      }
      /// <summary>
      /// QueryResponse
      /// </summary>
      /// <returns></returns>
      protected override string QueryResponse()
      {
         return "SalesReceiptQueryRs";
      }


      /// <summary>
      /// ObjectType
      /// </summary>
      /// <returns></returns>
      public override enObjectType ObjectType()
      {
         return enObjectType.SalesReceipt;
      }

      /// <summary>
      /// ObjectClass
      /// </summary>
      /// <returns></returns>
      protected override enObjectClass ObjectClass()
      {
         return enObjectClass.Transaction;
      }

      /// <summary>
      /// QBProductRequired
      /// </summary>
      /// <returns></returns>
      public override enQBProduct QBProductRequired()
      {
         return enQBProduct.Pro;
      }
     
      /// <summary>
      /// TransferIn
      /// </summary>
      /// <param name="inData"></param>
      protected override void TransferIn(XmlNode inData)
      {
         // A non-null node with any name other than SalesReceiptRet is ignored and the object is
         // left as it was; a null node is still passed on to the base class.
         if (inData != null)
         {
            if (!inData.Name.Equals("SalesReceiptRet"))
            {
               return;
            }
         }
         base.TransferIn(inData);
      }

      /// <summary>
      /// TransferInRest
      /// </summary>
      /// <param name="xnodeRet"></param>
      protected override void TransferInRest(XmlNode xnodeRet)
      {
         // One try covers the element, so a parse failure is logged and does not stop the caller's
         // processing of other elements.
         try
         {
            if (xnodeRet.Name.Equals("CheckNumber"))
            {
               CheckNumber = xnodeRet.InnerText;
            }
            else if (xnodeRet.Name.Equals("PaymentMethodRef"))
            {
               _PaymentMethod = new FullNameListID(xnodeRet);
            }
            else if (xnodeRet.Name.Equals("TotalAmountInHomeCurrency"))
            {
               // The home-currency total is stored in fldBalanceRemainingInHomeCurrency and parsed
               // with the invariant culture, so "1234.50" reads the same on any locale; text that
               // is not a number throws and is logged below.
               fldBalanceRemainingInHomeCurrency = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (xnodeRet.Name.Equals("DepositToAccountRef"))
            {
               _DepositToAccount = new FullNameListID(xnodeRet);
            }
            else if (xnodeRet.Name.Equals("SalesReceiptLineGroupRet"))
            {
               // The line is tagged with the receipt's ID as read so far, so lines pick up the
               // receipt ID only if the ID element was parsed before them; the detail constructor
               // decides group or single line from the node name.
               SalesReceiptDetail newLine = new SalesReceiptDetail(ID, xnodeRet, localSession);
               detailLines.Add(newLine);
            }
            else if (xnodeRet.Name.Equals("SalesReceiptLineRet"))
            {
               // Single lines follow the same path as groups and are added to detailLines in
               // document order.
               SalesReceiptDetail newLine = new SalesReceiptDetail(ID, xnodeRet, localSession);
               detailLines.Add(newLine);
            }
         }
         catch (Exception ex)
         {
            DALROTIXInfo.CurrentLogger.logError(ex.Message);
         }
      }

      /// <summary>
      /// Clear
      /// </summary>
      protected override void Clear()
      {
         // Runs the base reset first, then resets the receipt fields; the null references mean
         // PaymentMethodRef and DepositToAccountRef are omitted until they are set again.
         base.Clear();

         CheckNumber = "";
         _PaymentMethod = null;
         _DepositToAccount = null;
      }

      /// <summary>
      /// PassMinLevel
      /// </summary>
      /// <returns></returns>
      public override bool PassMinLevel()
      {
         // Checks the session version against the minimum of 2 returned by MinLevel.
         return CurrentSession.VersionTest(MinLevel());
      }

      /// <summary>
      /// Query
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      protected override XmlNodeList Query(params Filter[] inFilter)
      {
         // Queries with the version floor of 2 and the caller's filters.
         return base.Query(MinLevel(), inFilter);
      }

      /// <summary>
      /// OrderRow
      /// </summary>
      /// <param name="dsOrder"></param>
      /// <param name="loop"></param>
      /// <returns></returns>
      public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
      {
         return base.OrderRow(dsOrder, loop);
      }

      /// <summary>
      /// SalesTaxRow
      /// </summary>
      /// <param name="masterID"></param>
      /// <param name="dsOrder"></param>
      /// <param name="loop"></param>
      public override void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop)
      {
         // Builds an empty detail tied to masterID and lets the shared SalesTaxRowBase fill it
         // from the data set row.
         SalesReceiptDetail newLine = new SalesReceiptDetail(masterID, localSession);
         SalesTaxRowBase(newLine, dsOrder, loop);
      }


      /// <summary>
      /// AddOrderToDataSet
      /// </summary>
      /// <param name="dsOrder"></param>
      /// <param name="outerloop"></param>
      /// <param name="qryFilter"></param>
      public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop,
            params Filter[] qryFilter)
      {
         base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
      }

      /// <summary>
      /// GetOrder
      /// </summary>
      /// <param name="inData"></param>
      /// <returns></returns>
      protected override Order GetOrder(XmlNode inData)
      {
         // Uses Session.ActiveSession rather than this object's localSession to build the returned
         // receipt.
         return new SalesReceipt(inData, Session.ActiveSession);
      }
      /// <summary>
      /// List
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      public SalesReceipt[] List(params Filter[] inFilter)
      {
         try
         {
            SalesReceipt[] returnSalesReceiptArray;
            // A null query result makes List return null, not an empty array.
            XmlNodeList SalesReceiptList = Query(inFilter);
            if (SalesReceiptList != null)
            {
               // The array has one slot per returned node; a node whose construction throws is
               // skipped silently, leaving a null slot at that index.
               returnSalesReceiptArray = new SalesReceipt[SalesReceiptList.Count];
               for (int outerLoop = 0; outerLoop < SalesReceiptList.Count; outerLoop++)
               {
                  try
                  {
                     returnSalesReceiptArray[outerLoop] = new SalesReceipt(SalesReceiptList[outerLoop], localSession);
                  }
                  catch
                  {
                  }
               }
               return returnSalesReceiptArray;
            }
            return null;
         }
         catch (Exception ex)
         {
            // Failures outside the per-node loop are logged as critical and rethrown as
            // DALROTIXException code 3020, with the cause kept as the inner exception.
            DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            throw new DALROTIXException(this, 3020, "Cannot create a list of sales receipts", ex);
         }
      }


      /// <summary>
      /// Update
      /// </summary>
      /// <param name="updateDetails"></param>
      /// <param name="message"></param>
      /// <returns></returns>
      public override bool Update(bool updateDetails, out string message)
      {
         // Builds a modify request, writes detail lines only when updateDetails is true, and
         // passes false for fromSalesOrder.
         return AddOrUpdate(false, updateDetails, false, out message);
      }

      /// <summary>
      /// Add
      /// </summary>
      /// <param name="orderNumber"></param>
      /// <param name="message"></param>
      /// <returns></returns>
      public override bool Add(string orderNumber, out string message)
      {
         // The reference number is replaced only by a non-null, non-empty orderNumber; otherwise
         // the current FullName is kept.
         if (orderNumber != null)
         {
            if (orderNumber.Length > 0)
            {
               SetName(orderNumber);
            }
         }

         // Adding always writes the detail lines.
         return AddOrUpdate(true, true, false, out message);
      }


      /// <summary>
      /// AddOrUpdate
      /// </summary>
      /// <param name="addIt"></param>
      /// <param name="doDetails"></param>
      /// <param name="fromSalesOrder"></param>
      /// <param name="message"></param>
      /// <returns></returns>
      protected internal bool AddOrUpdate(bool addIt, bool doDetails,
         bool fromSalesOrder, out string message)
      {

         double versionNo;
         XmlDocument workRequest;
         XmlElement xelmSalesReceiptNode;
         XmlDocument workResult;
         XmlNodeList workUpdatedList;
         string action;
         string request;
         string response;

         // The choice sets the element names and the version passed to Response: an add uses the
         // SalesReceiptAdd names with version 2, and a modify uses the SalesReceiptMod names with
         // version 5.
         if (addIt)
         {
            versionNo = 2;
            request = "SalesReceiptAddRq";
            action = "SalesReceiptAdd";
            response = "SalesReceiptAddRs";
         }
         else
         {
            versionNo = 5;
            request = "SalesReceiptModRq";
            action = "SalesReceiptMod";
            response = "SalesReceiptModRs";
         }

         try
         {
            try
            {
               // Creates the request document and outputs the element that all the header fields
               // below are appended to.
               workRequest = localSession.MakeRequest(request, action, out xelmSalesReceiptNode);
               if (addIt)
               {
                  // Blanks are disallowed only while an add is being built; the finally block sets
                  // AllowBlanks back to true on every exit, including the early return and any
                  // exception.
                  localSession.AllowBlanks = false;
                  // A FullName made of a single space is reset to empty before it is sent as
                  // RefNumber.
                  if (FullName== " ")
                  {
                     SetName("");
                  }
               }
               else
               {
                  // A modify must identify the transaction by TxnID and EditSequence; with a null
                  // EditSequence it returns false with a message, and no request is sent.
                  localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "TxnID", ID);
                  if (EditSequence == null)
                  {
                     message = string.Format("Cannot update: EditSequence is blank for {0}", FullName);
                     return false;
                  }
                  localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "EditSequence", EditSequence);
               }
               // Header fields are appended in this fixed sequence, and the request's element
               // order follows it, so moving a line changes where that element appears.
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "CustomerRef", fldEntity);
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "ClassRef", fldClass);
               // TemplateRef is sent only when the session supports version 3 or higher.
               if (localSession.SupportedVersionNo >= 3)
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "TemplateRef", fldTemplate);
               }
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "TxnDate", TxnDate);
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "RefNumber", FullName);
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "BillAddress", BillAddress);
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "ShipAddress", ShipAddress);
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "IsPending", IsPending);
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "CheckNumber", CheckNumber);
               if (_PaymentMethod != null)
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "PaymentMethodRef", _PaymentMethod);
               }
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "DueDate", DueDate);
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "SalesRepRef", fldSalesRep);
               // ShipDate is sent only when it differs from the zero-tick DateTime, which stands
               // for "not set".
               if (ShipDate != new DateTime(0))
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "ShipDate", ShipDate);
               }
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "ShipMethodRef", fldShipMethod);
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "FOB", FOB);
               // The item sales tax reference, like the customer sales tax code further down, is
               // sent only when the session reports IsUSA.
               if (localSession.IsUSA)
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "ItemSalesTaxRef", fldItemSalesTax);
               }
               localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "Memo", Memo);
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "CustomerMsgRef", fldCustomerMsg);
               Session.AppendRequest(workRequest, xelmSalesReceiptNode, "IsToBePrinted", IsToBePrinted);
               // IsToBeEmailed and, further down, Other are sent only when the version test for 6
               // passes.
               if (localSession.VersionTest(6))
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "IsToBeEmailed", IsToBeEmailed);
               }
               if (localSession.IsUSA)
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "CustomerSalesTaxCodeRef", fldCustomerSalesTaxCode);
               }
               if (_DepositToAccount != null)
               {
                  Session.AppendRequest(workRequest, xelmSalesReceiptNode, "DepositToAccountRef", _DepositToAccount);
               }
               if (localSession.VersionTest(6))
               {
                  localSession.AppendRequest(workRequest, xelmSalesReceiptNode, "Other", fldOther);
               }
               // Detail lines are appended after every header field, so line elements always
               // follow the header elements in the request.
               if (doDetails)
               {
                  AddOrUpdateDetails(addIt, workRequest, xelmSalesReceiptNode);
               }
               // A false result from Response is a rejected write, not an exception: the method
               // returns false with Response's message, and currentStatus is left unchanged.
               if (!localSession.Response(workRequest, response, FullName, versionNo,
                  out workResult, out workUpdatedList, out message))
               {
                  // not an error, just a bad update
                  return false;
               }
            }
            catch (DALROTIXException dalrotixErr)
            {
               // Library exceptions are rewrapped as code 3021 and keep the status code and both
               // source and result documents; any other exception becomes code 3022.
               string txt = string.Format("Cannot add/update sales receipt: {0}, {1}", FullName, dalrotixErr.Message);
               DALROTIXInfo.CurrentLogger.logCritical(txt);
               throw new DALROTIXException(this, 3021, txt, dalrotixErr.StatusCode, dalrotixErr.SourceDocument, dalrotixErr.ResultDocument, dalrotixErr);
            }
            catch (Exception ex)
            {
               string txt = string.Format("Cannot add/update sales receipt: {0}, {1}", FullName, ex.Message);
               DALROTIXInfo.CurrentLogger.logCritical(txt);
               throw new DALROTIXException(this, 3022, txt, ex);
            }
         }
         finally
         {
            localSession.AllowBlanks = true;
         }
         try
         {
            // When UpdateAfterWrite is on, the object reloads from the first returned record, but
            // only if that record is a SalesReceiptRet; any extra records are only logged.
            if (Order.UpdateAfterWrite)
            {
               if ((workUpdatedList.Count > 0))
               {
                  if (workUpdatedList.Item(0).Name.Equals("SalesReceiptRet"))
                  {
                     XmlNode returnData = workUpdatedList.Item(0);
                     if ((workUpdatedList.Count > 1))
                     {
                        string txt = "More than 1 child node";
                        DALROTIXInfo.CurrentLogger.logInfo(txt);
                     }
                     // Re-parsing the returned record replaces local fields with the values just
                     // written back.
                     TransferIn(returnData);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            string msg = string.Format("Cannot add/update sales receipt {0}", FullName);
            DALROTIXInfo.CurrentLogger.logCritical(string.Format("{0} : {1}", msg, ex.Message));
            // A failure while reloading is rethrown as code 3023, even though the write itself has
            // already succeeded.
            throw new DALROTIXException(this, 3023, msg, ex);
         }
         // On success the message carries the receipt's reference number, and the status records
         // whether this was an add or a change.
         message = FullName;
         if (addIt)
         {
            currentStatus = enUpdateStatus.Added;
         }
         else
         {
            currentStatus = enUpdateStatus.Changed;
         }

         return true;
      }

      /// <summary>
      /// AddOrUpdateDetails
      /// </summary>
      /// <param name="addIt"></param>
      /// <param name="xdocRequest"></param>
      /// <param name="xelmSalesReceiptNode"></param>
      private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmSalesReceiptNode)
      {
         // A null or empty line list adds nothing to the request.
         if (detailLines == null)
         {
            return;
         }
         if (detailLines.Count < 1)
         {
            return;
         }
         foreach (SalesReceiptDetail workDetail in detailLines)
         {
            // add lines
            workDetail.AllowAddDataExt = AllowAddDataExt;
            // Each line inherits this receipt's AllowAddDataExt before writing, which decides
            // whether its DataExt elements are emitted.
            workDetail.AddOrUpdate(addIt, xdocRequest, xelmSalesReceiptNode);
         }
      }

      /// <summary>
      /// AddComment
      /// </summary>
      /// <param name="description"></param>
      public override void AddComment(string description)
      {
         // Appends the comment line built by NewComment to the end of detailLines.
         detailLines.Add(NewComment(description));
      }
      /// <summary>
      /// NewComment
      /// </summary>
      /// <param name="description"></param>
      /// <returns></returns>
      public override OrderDetail NewComment(string description)
      {
         // The comment is tied to the current receipt ID; the Comment line type makes the line
         // writer skip ItemRef, quantity, rate and amount, so only Desc and any data extensions
         // are sent.
         SalesReceiptDetail returnDetail = new SalesReceiptDetail(ID, localSession);
         returnDetail.Description = description;
         returnDetail.LineItemType = enObjectType.Comment;
         return returnDetail;
      }


      #region miscellaneous
      /// <summary>
      /// SortDetails
      /// </summary>
      public override void SortDetails()
      {
         // Sorts lines by item name within each run between subtotals. Each subtotal bumps the
         // group number both before and after itself, so it sits alone in its own group. For lines
         // A, B, Subtotal, C the groups are 0, 0, 1, 2, so the subtotal stays between its runs.
         int ctr = 0;
         int inner = 0;
         int groupNum = 0;

         string sortKey;
         SortedList workList = new SortedList();

         #region sanity checks
         // A null line list is logged as critical and left unsorted.
         if (DetailLines == null)
         {
            DALROTIXInfo.CurrentLogger.logCritical("Sales Receipt SortDetails has null DetailLines");
            return;
         }
         // A list with fewer than two lines is already in order.
         if (DetailLines.Count < 2)
         {
            return;
         }
         #endregion

         foreach (SalesReceiptDetail workDetail in DetailLines)
         {
            if (workDetail.LineItemType == enObjectType.Subtotal)
            {
               groupNum++;
            }
            // to make the sorted list work right
            sortKey = String.Format("{0,6:G}{1,-40}{2,6:G}",
                  groupNum, workDetail.ItemRefName, ctr);
            // The key is the group number right-aligned in 6 characters, the item name
            // left-aligned and padded to 40, and the original position in 6. For group 0, "Widget"
            // at position 3 the key is five spaces, "0", "Widget" padded to 40, then five spaces
            // and "3". The position keeps keys unique when names repeat.
            workList.Add(sortKey, workDetail);
            if (workDetail.LineItemType == enObjectType.Subtotal)
            {
               groupNum++;
            }
            ctr++;
         }
         // wipe out the old array list
         this.detailLines = new System.Collections.ArrayList();

         if (SortAscending)
         {
            for (inner = 0; inner < workList.Count; inner++)
            {
               SalesReceiptDetail workDetail = (SalesReceiptDetail)workList.GetByIndex(inner);
               // Every sorted line gets ID "-1", and that is the value a modify then sends as its
               // TxnLineID.
               workDetail.SetID("-1");
               detailLines.Add(workDetail);
            }
         }
         else
         {
            // Descending order reverses the whole list, including the groups, so the last group's
            // lines come first and each subtotal then comes before the lines it followed.
            for (inner = workList.Count - 1; inner >= 0; inner--)
            {
               SalesReceiptDetail workDetail = (SalesReceiptDetail)workList.GetByIndex(inner);
               workDetail.SetID("-1");
               detailLines.Add(workDetail);
            }
         }
      }
      #endregion

      /// <summary>
      /// NameList
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      public string[] NameList(params Filter[] inFilter)
      {
         // Names come from each receipt's RefNumber element.
         return NameListQuery("RefNumber", null, inFilter);
      }

      /// <summary>
      /// MinLevel
      /// </summary>
      /// <returns></returns>
      public static double MinLevel()
      {
         // The version floor used by PassMinLevel and Query.
         return 2;
      }


      /// <summary>
      /// TxnList
      /// </summary>
      /// <param name="localSession"></param>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      public static SortedList<string, SalesReceipt> TxnList(Session localSession, params Filter[] inFilter)
      {
         SortedList<string, SalesReceipt> returnList = new SortedList<string, SalesReceipt>();

         // Starts from an empty list and defers to the overload that fills an existing one.
         return TxnList(localSession, returnList, inFilter);
      }

      /// <summary>
      /// TxnList
      /// </summary>
      /// <param name="localSession"></param>
      /// <param name="startingList"></param>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      public static SortedList<string, SalesReceipt> TxnList(Session localSession, SortedList<string, SalesReceipt> startingList, params Filter[] inFilter)
      {
         // A null starting list is replaced with a new one; otherwise receipts are added into the
         // caller's list, keyed by transaction ID.
         if (startingList == null)
         {
            startingList = new SortedList<string, SalesReceipt>();
         }
         // This instance exists only to run the query; the receipts that are returned are separate
         // objects.
         SalesReceipt workTxn = new SalesReceipt(localSession);
         try
         {
            XmlNodeList workList = workTxn.Query(inFilter);
            if (workList != null)
            {
               for (int outerLoop = 0; outerLoop < workList.Count; outerLoop++)
               {
                  try
                  {
                     SalesReceipt workObject = new SalesReceipt(workList[outerLoop], localSession);
                     // A receipt whose ID is already in the list makes Add throw; that is logged
                     // per item, and the existing entry is kept.
                     startingList.Add(workObject.ID, workObject);
                  }
                  catch (Exception ex)
                  {
                     DALROTIXInfo.CurrentLogger.logError(ex.Message);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // A query failure is logged and not rethrown, so the caller gets back whatever the
            // list already held.
            DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
         }

         return startingList;
      }

   }

   /// <summary>
   /// SalesReceiptDetail
   /// </summary>
   public class SalesReceiptDetail : OrderDetail
   {
      /// <summary>
      /// ClassName
      /// </summary>
      /// <returns></returns>
      public override string ClassName()
      {
         return "SalesReceiptDetail";
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="inSession"></param>
      public SalesReceiptDetail(Session inSession)
         : base(inSession)
      {
         Clear();
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="workRow"></param>
      /// <param name="ratetype"></param>
      /// <param name="inSession"></param>
      public SalesReceiptDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
         : base(workRow, ratetype, inSession)
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="masterSalesReceiptID"></param>
      /// <param name="inSession"></param>
      public SalesReceiptDetail(string masterSalesReceiptID, Session inSession)
         : base(inSession)
      {
         Clear();
         // OrderID is assigned after Clear, so the reset runs before the line is tied to its
         // receipt.
         OrderID = masterSalesReceiptID;
      }

      /// <summary>
      /// QBProductRequired
      /// </summary>
      /// <returns></returns>
      public override enQBProduct QBProductRequired()
      {
         return enQBProduct.Pro;
      }

      /// <summary>
      /// PassMinLevel
      /// </summary>
      /// <returns></returns>
      public override bool PassMinLevel()
      {
         return CurrentSession.VersionTest(MinLevel());
      }
      /// <summary>
      /// MinLevel
      /// </summary>
      /// <returns></returns>
      public static double MinLevel()
      {
         // Detail lines need only version 1.
         return 1;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="masterSalesReceiptID"></param>
      /// <param name="inData"></param>
      /// <param name="inSession"></param>
      internal SalesReceiptDetail(string masterSalesReceiptID, XmlNode inData, Session inSession)
         : base(inSession)
      {
         // OrderID is set before the node checks, so even a null or wrongly named node leaves the
         // line tied to the receipt.
         OrderID = masterSalesReceiptID;
         if (inData == null)
         {
            return;
         }
         if (!inData.Name.Equals("SalesReceiptLineRet") &&
            !inData.Name.Equals("SalesReceiptLineGroupRet"))
         {
            return;
         }
         // Only SalesReceiptLineRet or SalesReceiptLineGroupRet nodes reach the parser.
         TransferIn(inData, masterSalesReceiptID);
      }

      /// <summary>
      /// Clear
      /// </summary>
      protected override void Clear()
      {
         base.Clear();
      }


      /// <summary>
      /// QueryRequest
      /// </summary>
      /// <returns></returns>
      protected override string QueryRequest()
      {
         return "Rq";
      }
      /// <summary>
      /// QueryResponse
      /// </summary>
      /// <returns></returns>
      protected override string QueryResponse()
      {
         return "Rs";
      }


      /// <summary>
      /// ObjectType
      /// </summary>
      /// <returns></returns>
      public override enObjectType ObjectType()
      {
         return enObjectType.SalesReceiptDetail;
      }

      /// <summary>
      /// ObjectClass
      /// </summary>
      /// <returns></returns>
      protected override enObjectClass ObjectClass()
      {
         return enObjectClass.Transaction;
      }

      /// <summary>
      /// Query
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      protected override XmlNodeList Query(params Filter[] inFilter)
      {
         // Always returns null: lines are never queried on their own and come only from their
         // receipt's node.
         return null;
      }
      /// <summary>
      /// TransferIn
      /// </summary>
      /// <param name="inData"></param>
      protected override void TransferIn(XmlNode inData)
      {

      }

      /// <summary>
      /// TransferIn
      /// </summary>
      /// <param name="inData"></param>
      /// <param name="masterSalesReceiptID"></param>
      protected override void TransferIn(XmlNode inData, string masterSalesReceiptID)
      {
         // GroupLines starts empty on every call, even for null input, so nested lines from an
         // earlier load are discarded.
         GroupLines = new ArrayList();
         if (inData == null)
         {
            return;
         }
         if (!inData.Name.Equals("SalesReceiptLineRet") &&
             !inData.Name.Equals("SalesReceiptLineGroupRet"))
         {
            return;
         }
         base.TransferIn(inData, masterSalesReceiptID);
         // OrderID is set again after the base parse, so the line stays tied to the given receipt
         // ID.
         OrderID = masterSalesReceiptID;

         if (inData.Name.Equals("SalesReceiptLineGroupRet"))
         {
            // The group flag is only ever set to true here; a line-group node marks the detail as
            // a group.
            fldIsGroup = true;
         }
      }

      /// <summary>
      /// TransferInRest
      /// </summary>
      /// <param name="xnodeRet"></param>
      protected override void TransferInRest(XmlNode xnodeRet)
      {
         try
         {
            // Inside a group, each nested SalesReceiptLineRet becomes a child detail in
            // GroupLines; other element names are not handled here.
            if (xnodeRet.Name.Equals("SalesReceiptLineRet"))
            {
               SalesReceiptDetail newLine = new SalesReceiptDetail(OrderID, xnodeRet, localSession);
               GroupLines.Add(newLine);
            }
         }
         catch (Exception ex)
         {
            DALROTIXInfo.CurrentLogger.logError(ex.Message);
         }
      }

      /// <summary>
      /// AddOrUpdate
      /// </summary>
      /// <param name="addIt"></param>
      /// <param name="xdocRequest"></param>
      /// <param name="xelmInvoiceNode"></param>
      internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
      {
         string groupXML;
         string lineXML;
         // Add and modify use different element names for both groups and single lines.
         if (addIt)
         {
            groupXML = "SalesReceiptLineGroupAdd";
            lineXML = "SalesReceiptLineAdd";
         }
         else
         {
            groupXML = "SalesReceiptLineGroupMod";
            lineXML = "SalesReceiptLineMod";
         }
         XmlElement groupLineNode;
         XmlElement lineNode;
         if (fldIsGroup)
         {
            // A group writes its own element holding ItemGroupRef and Quantity, not the per-line
            // fields.
            groupLineNode = xdocRequest.CreateElement(groupXML);
            xelmInvoiceNode.AppendChild(groupLineNode);
            if (!addIt)
            {
               // On a modify, an empty line ID is sent as "-1".
               if (ID == "")
               {
                  SetID("-1");
               }
               localSession.AppendRequest(xdocRequest, groupLineNode, "TxnLineID", ID);
            }
            Session.AppendRequest(xdocRequest, groupLineNode, "ItemGroupRef", fldItemRef);
            // A zero group quantity is changed to 1 on the object itself before it is sent.
            if (Quantity == 0)
            {
               Quantity = 1;
            }
            Session.AppendRequest(xdocRequest, groupLineNode, "Quantity", Quantity);
            if (AllowAddDataExt)
            {
               // Data extensions go out only on an add, only when allowed, and only for non-blank
               // values, each as a DataExt element holding owner ID, name and value.
               if (addIt& dataExtensions!= null && dataExtensions.Count>0)
               {
                  XmlElement dataExtNode;
                  foreach (DataExtTransaction workXO in dataExtensions)
                  {
                     if (!DALROTIXConvert.IsBlank(workXO.ExtFieldValue))
                     {
                        dataExtNode = xdocRequest.CreateElement("DataExt");
                        groupLineNode.AppendChild(dataExtNode);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "OwnerID", workXO.ID);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "DataExtName", workXO.FullName);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "DataExtValue", workXO.ExtFieldValue);
                     }
                  }
               }
            }
            // Nested group lines are written only on a modify, inside the group element; an add
            // sends only the group reference and quantity.
            if (!addIt)
            {
               if (GroupLines != null)
               {
                  if (GroupLines.Count > 0)
                  {
                     foreach (SalesReceiptDetail workXO in GroupLines)
                     {
                        workXO.AddOrUpdate(addIt, xdocRequest, groupLineNode);
                     }
                  }
               }
            }

         }
         else
         {
            // Single lines are appended under the receipt element.
            lineNode = xdocRequest.CreateElement(lineXML);
            xelmInvoiceNode.AppendChild(lineNode);
            if (!addIt)
            {
               if (ID == "")
               {
                  SetID("-1");
               }
               localSession.AppendRequest(xdocRequest, lineNode, "TxnLineID", ID);
            }
            // Comment lines carry no ItemRef, only Desc.
            if (LineItemType != enObjectType.Comment)
            {
               Session.AppendRequest(xdocRequest, lineNode, "ItemRef", fldItemRef);
            }
            localSession.AppendRequest(xdocRequest, lineNode, "Desc", Description);
            if (LineItemType != enObjectType.Comment)
            {
               // Quantity is sent only when Item.QtyUpdate accepts the line's type.
               if (Item.QtyUpdate(LineItemType))
               {
                  localSession.AppendRequest(xdocRequest, lineNode, "Quantity", CCRQConvert.Quantity(Quantity));
               }
               // UnitOfMeasure needs version 7 or higher and a non-blank unit; the override UOM
               // set reference is added only on a modify.
               if ((localSession.SupportedVersionNo >= 7) && !DALROTIXConvert.IsBlank(fldUnitOfMeasure))
               {
                  localSession.AppendRequest(xdocRequest, lineNode, "UnitOfMeasure", UOM);
                  if (!addIt)
                     if (fldUOMSet != null)
                     {
                        Session.AppendRequest(xdocRequest, lineNode, "OverrideUOMSetRef", fldUOMSet);
                     }
               }
               if (LineItemType != enObjectType.Subtotal)
               {
                  // Sales tax lines are forced to the Amount rate type, so neither Rate nor
                  // RatePercent is written for them.
                  if (LineItemType == enObjectType.SalesTax)
                  {
                     fldRateType = enOrderRate.Amount;
                  }
                  if (LineItemType == enObjectType.SalesTax)
                  {
                     fldRateType = enOrderRate.Amount;
                  }
                  // RatePercent lines send RatePercent; Rate and PriceLevel lines both send Rate;
                  // Amount lines send neither, only Amount.
                  if (RateType == enOrderRate.RatePercent)
                  {
                     localSession.AppendRequest(xdocRequest, lineNode, "RatePercent", CCRQConvert.Percent(RatePercent));
                  }
                  else if (RateType == enOrderRate.Rate)
                  {
                     localSession.AppendRequest(xdocRequest, lineNode, "Rate", CCRQConvert.Price(Rate));
                  }
                  else if (RateType == enOrderRate.PriceLevel)
                  {
                     localSession.AppendRequest(xdocRequest, lineNode, "Rate", CCRQConvert.Price(Rate));
                  }

               }
               if (fldClass != null)
               {
                  Session.AppendRequest(xdocRequest, lineNode, "ClassRef", fldClass);
               }
               // Subtotal lines send no Amount, as they send no rate.
               if (LineItemType != enObjectType.Subtotal)
               {
                  localSession.AppendRequest(xdocRequest, lineNode, "Amount", CCRQConvert.Amount(Amount));
               }
               Session.AppendRequest(xdocRequest, lineNode, "ServiceDate", ServiceDate);
               // The sales tax code is left off sales tax lines themselves.
               if ((fldSalesTaxCode != null) && (LineItemType != enObjectType.SalesTax))
               {
                  Session.AppendRequest(xdocRequest, lineNode, "SalesTaxCodeRef", fldSalesTaxCode);
               }
               // Other1 and Other2 are sent only for version 6 or higher.
               if (localSession.SupportedVersionNo >= 6)
               {
                  localSession.AppendRequest(xdocRequest, lineNode, "Other1", fldOther1);
                  localSession.AppendRequest(xdocRequest, lineNode, "Other2", fldOther2);
               }
            }
            if (AllowAddDataExt)
            {
               // Same data extension rules as for groups: add only, and non-blank values only.
               if (addIt && dataExtensions != null && dataExtensions.Count > 0)
               {
                  XmlElement dataExtNode;
                  foreach (DataExtTransaction workXO in dataExtensions)
                  {
                     if (!DALROTIXConvert.IsBlank(workXO.ExtFieldValue))
                     {
                        dataExtNode = xdocRequest.CreateElement("DataExt");
                        lineNode.AppendChild(dataExtNode);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "OwnerID", workXO.ID);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "DataExtName", workXO.FullName);
                        localSession.AppendRequest(xdocRequest, dataExtNode, "DataExtValue", workXO.ExtFieldValue);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// updateField
      /// </summary>
      /// <param name="theField"></param>
      /// <param name="Value"></param>
      /// <param name="message"></param>
      /// <returns></returns>
      public override bool updateField(QuickFieldMap theField, string Value, out string message)
      {
         // Updates one field of this line, identifying it by the SalesReceipt type, the receipt's
         // OrderID and the line's own ID.
         return updateFieldTransaction(theField, enObjectType.SalesReceipt, OrderID, ID, Value, out message);
      }
   }
}
