/*
 * Holds one expense line of a bill (account, amount, memo, customer, class and billable status)
 * and moves it between XML and fields. The owning Bill builds it from an ExpenseLineRet node,
 * which TransferIn reads. During the bill's own add or update, the bill calls AddOrUpdate to write
 * the line as an ExpenseLineAdd or ExpenseLineMod child. The line is never queried by itself:
 * QueryRequest and QueryResponse return empty strings and Query returns null.
 */
using System;
using System.Windows;
using System.Xml;

using DALROTIX;
using DALROTIX.Quick.QBXML;

namespace DALROTIX.Quick {
public class BillExpenseDetail: BaseFileObject {
     protected FullNameListID fldAccount;
     /// <summary>
     /// Set from the master bill's ID in each Bill constructor; Clear does not reset it, so it
     /// survives the Clear call inside TransferIn.
     /// </summary>
     protected string fldParentTxnID;
     protected double fldAmount;
     protected string fldMemo;
     protected FullNameListID fldCustomer;
     protected FullNameListID fldClass;
     protected enQBillableStatus fldBillableStatus;

     #region Public properties

     public string Memo {
          get {return fldMemo;}
          // The memo passes through maxString with a limit of 4095 before it is stored.
          set {fldMemo = DALROTIXConvert.maxString(value, 4095);} }
     public double Amount {
          get {return fldAmount;}
          set {fldAmount = value;} }
     public string Customer {
          get {return fldCustomer.FullName;}
          // The limit here is 41 * 5 + 4 = 209, while Class and Account use 31 * 5 + 4 = 159.
          set {fldCustomer.FullName = DALROTIXConvert.maxString(value, 41 * 5+4);} }
     public string Class  {
          get {return fldClass.FullName;}
          set {fldClass.FullName = DALROTIXConvert.maxString(value, 31 * 5+4);} }
     public enQBillableStatus BillableStatus {
          get {return fldBillableStatus;}
          set {fldBillableStatus = value;} }
     public string Account {
          get {return fldAccount.FullName;}
          set {fldAccount.FullName = DALROTIXConvert.maxString(value, 31 * 5+4);} }
     #endregion Public properties

     #region Create/initialize
       #region Create
        public override string ClassName() { return "BillExpenseDetail";}
       /// <summary>
       /// Clear gives a new line the ID "-1", empty references, zero amount and NotSet billing
       /// status.
       /// </summary>
       public BillExpenseDetail(Session inSession): base("", inSession) { Clear(); }

       // Create an ExpenseLine object to attach to the passed Expense Receipt (Bill)
       public BillExpenseDetail(Bill masterReceipt, Session inSession): 
               base(masterReceipt.FullName, inSession) { 
       Clear();
               fldParentTxnID = masterReceipt.ID; }

       internal BillExpenseDetail(Bill masterReceipt, XmlNode inData, Session inSession): 
               base(masterReceipt.FullName, inSession) { 
          fldParentTxnID = masterReceipt.ID; 
          if (inData == null) return;
          if (inData.Name != "ExpenseLineRet") return;
          // The node name was already checked above, and TransferIn checks it again before
          // clearing and loading.
          TransferIn(inData, masterReceipt);
          }
       #endregion Create

       /// <summary>
       /// Resets every field except fldParentTxnID, so a line keeps its bill link across reloads.
       /// </summary>
       protected override void Clear() {
          base.Clear();
          this.SetID("-1");
          fldAccount = new FullNameListID();
          fldMemo = "";
          fldAmount = 0;
          fldCustomer = new FullNameListID();
          fldClass = new FullNameListID();
          fldBillableStatus = enQBillableStatus.NotSet;
       }
       #endregion object Create/Initialize

       #region File retrieval from QuickBooks

       protected override string QueryRequest() { return ""; }
       protected override string QueryResponse() { return ""; }
       public override enObjectType ObjectType() {
           return enObjectType.BillExpenseDetail;
       }
       protected override enObjectClass ObjectClass() {
           return enObjectClass.transactionObject;
       }
       protected override XmlNodeList Query(params Filter[] inFilter) {return null;}

       /// <summary>
       /// This override does nothing; loading goes through the two-argument overload below, which
       /// the Bill-aware constructor calls.
       /// </summary>
       protected override void TransferIn(XmlNode inData) { return; } // See next function
       protected void TransferIn(XmlNode inData, Bill masterReceipt) {
          Clear();
          // The raw node is kept even when the checks below return early.
          originalData = inData;
          if (inData == null || inData.Name != "ExpenseLineRet"  || !inData.HasChildNodes)
              return;
          XmlNodeList allNodes = inData.ChildNodes;

          // Each child gets its own try: a failing child is logged and the loop goes on, and
          // finally sets Initialized after every child, so it ends true even after errors. Unknown
          // element names are ignored.
          foreach (XmlNode oneNode in allNodes)
             try {  
               if (oneNode.Name == "TxnLineID")
                   this.SetID(oneNode.InnerText);
               else if (oneNode.Name == "AccountRef")
                   fldAccount = new FullNameListID(oneNode);
               else if (oneNode.Name == "Amount")
                   fldAmount = BaseFileObject.xmlToDouble(oneNode.InnerText);
               else if (oneNode.Name == "Memo")
                   fldMemo = oneNode.InnerText;
               else if (oneNode.Name == "CustomerRef")
                   fldCustomer = new FullNameListID(oneNode);
               else if (oneNode.Name == "ClassRef")
                   fldClass = new FullNameListID(oneNode);
               else if (oneNode.Name == "BillableStatus")
                   switch (oneNode.InnerText) {
                      case "Billable"     : fldBillableStatus = enQBillableStatus.Billable; break;
                      case "NotBillable"  : fldBillableStatus = enQBillableStatus.NotBillable; break;
                      case "HasBeenBilled": fldBillableStatus = enQBillableStatus.HasBeenBilled; break;
                      }
             }
             catch (Exception e) { DALROTIXInfo.CurrentLogger.logError(e.Message);}
             finally {this.Initialized = true;}
       }
       #endregion File manipulation in QuickBooks

       #region File update in code

       // Called from the Bill file's Add/Update routine
        internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmBillNode) {
          string caName;
          if (addIt) 
              caName = "ExpenseLineAdd";
          else
              caName = "ExpenseLineMod";

          // The element is attached to the bill node first, so each field below lands inside it.
          XmlElement claEl = xdocRequest.CreateElement(caName);
          xelmBillNode.AppendChild(claEl);

          if (!addIt) {
            // A modify request always carries TxnLineID; an empty ID is sent as "-1", the same
            // value Clear gives new lines.
            if (this.ID == "") this.SetID("-1");
               localSession.AppendRequest(xdocRequest, claEl, "TxnLineID", this.ID);
            }
          // Fields are appended in this fixed order; qbXML checks element order, so reordering
          // these calls can get the request rejected.
          localSession.AppendRequest(xdocRequest, claEl, "AccountRef", this.fldAccount);
          localSession.AppendRequest(xdocRequest, claEl, "Amount", CCRQConvert.Amount(this.fldAmount));
          localSession.AppendRequest(xdocRequest, claEl, "Memo", this.Memo);
          localSession.AppendRequest(xdocRequest, claEl, "CustomerRef", this.Customer);
          localSession.AppendRequest(xdocRequest, claEl, "ClassRef", this.Class);
          // The status is written only when set, using the enum name, which matches the text
          // TransferIn reads: Billable, NotBillable or HasBeenBilled.
          if (this.BillableStatus != enQBillableStatus.NotSet)
          localSession.AppendRequest(xdocRequest, claEl, "BillableStatus", 
	                                               this.BillableStatus.ToString());
          }
       #endregion File update in code
  }
}
