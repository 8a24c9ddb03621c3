/*
 * Holds one expense line of a bill: an account, an amount, a memo, a customer, a class and a
 * billable status. It fills these from an ExpenseLineRet XML node and writes them back as an
 * ExpenseLineAdd or ExpenseLineMod element under a bill element the caller supplies. Constructors
 * either start from Clear's defaults or parse incoming XML through the two-argument TransferIn,
 * and AddOrUpdate then reads the same fields. The object has no query of its own, so its data
 * comes from the owning bill's XML or from the property setters.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
{
    public class BillExpenseDetail : BaseFileObject
    {
        /// <summary>
        /// References are stored as FullNameListID. The string properties expose and replace only
        /// the FullName part, so setting Customer, Class or Account builds a new reference from the
        /// name alone.
        /// </summary>
        protected FullNameListID fldAccount;
        /// <summary>
        /// Takes the ListID of the master passed to a constructor, and Clear does not reset it.
        /// </summary>
        protected string fldParentTxnID;
        protected double fldAmount;
        protected string fldMemo;
        protected FullNameListID fldCustomer;
        protected FullNameListID fldClass;
        /// <summary>
        /// NotSet after Clear; AddOrUpdate leaves out the BillableStatus element while it stays
        /// NotSet.
        /// </summary>
        protected enQBillableStatus fldBillableStatus;

        public string Memo {
            get { return fldMemo; }
            // The value passes through DALROTIXConvert.maxString with a limit of 4095 before it is
            // stored; Customer uses 209, and Class and Account use 159.
            set { fldMemo = DALROTIXConvert.maxString(value, 4095); }
        }

        public double Amount {
            get { return fldAmount; }
            set { fldAmount = value; }
        }

        public string Customer
        {
            get { return fldCustomer.FullName; }
            set { fldCustomer = new FullNameListID(DALROTIXConvert.maxString(value, 209)); }
        }

        public string Class
        {
            get { return fldClass.FullName; }
            set { fldClass = new FullNameListID(DALROTIXConvert.maxString(value, 159)); }
        }

        public enQBillableStatus BillableStatus
        {
            get { return fldBillableStatus; }
            set { fldBillableStatus = value; }
        }

        public string Account
        {
            get { return fldAccount.FullName; }
            set { fldAccount = new FullNameListID(DALROTIXConvert.maxString(value, 159)); }
        }


        public override string ClassName()
        {
            return "BillExpenseDetail";
        }

        public BillExpenseDetail(Session inSession)
            : base("", inSession)
        {
            // Clear sets the ID to "-1" and resets every field, so an object built this way writes
            // empty references and a zero amount unless its properties are set.
            Clear();
        }

        /// <summary>
        /// The master's FullName goes to the base constructor, while its ListID is kept here as the
        /// parent transaction ID.
        /// </summary>
        public BillExpenseDetail(FullNameListID masterID, Session inSession)
            : base(masterID.FullName, inSession)
        {
            Clear();
            fldParentTxnID = masterID.ListID;
        }

        public BillExpenseDetail(FullNameListID masterID, XmlNode inData, Session inSession)
            : base(masterID.FullName, inSession)
        {
            // Set before the node checks, so the parent ID is kept even when no data is parsed.
            fldParentTxnID = masterID.ListID;
            if (inData == null) { return; }
            if (!inData.Name.Equals("ExpenseLineRet")) { return; }
            TransferIn(inData, masterID);
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1.0; 
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        protected override void Clear()
        {
            base.Clear();
            // "-1" is the same value AddOrUpdate puts in place of an empty ID in a modify request.
            SetID("-1");

            fldAccount = new FullNameListID();
            fldMemo = "";
            fldAmount = 0.0;
            fldCustomer = new FullNameListID();
            fldClass = new FullNameListID();
            fldBillableStatus = enQBillableStatus.NotSet;
        }

        protected override string QueryRequest()
        {
            return "";// query not supported for this object
        }

        protected override string QueryResponse()
        {
            return "";// query not supported for this object
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.BillExpenseDetail;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
            // query not supported for this object
        }

        /// <summary>
        /// This single-argument override does nothing; parsing goes through the overload that also
        /// takes the master ID.
        /// </summary>
        protected override void TransferIn(System.Xml.XmlNode inData)
        {
        }

        protected void TransferIn(System.Xml.XmlNode inData, FullNameListID masterID)
        {
            // Clear runs first, so any element missing from the node keeps its default rather than
            // a value from before; originalData keeps the raw node.
            Clear();
            originalData = inData;

            if (inData == null)
            {
                return;
            }

            if (!inData.Name.Equals("ExpenseLineRet"))
            {
                return;
            }

            if (!inData.HasChildNodes)
            {
                return;
            }

            XmlNodeList childNodes = inData.ChildNodes;

            foreach (XmlNode child in childNodes)
            {
                // Each child is parsed inside its own try, so a failing element is logged and the
                // loop moves on to the rest. Element names not matched below are ignored.
                try
                {
                    if (child.Name.Equals("TxnLineID"))
                    {
                        SetID(child.InnerText);
                    }
                    else if (child.Name.Equals("AccountRef"))
                    {
                        fldAccount = new FullNameListID(child);
                    }
                    else if (child.Name.Equals("Amount"))
                    {
                        fldAmount = BaseFileObject.xmlToDouble(child.InnerText);
                    }
                    else if (child.Name.Equals("Memo"))
                    {
                        fldMemo = child.InnerText;
                    }
                    else if (child.Name.Equals("CustomerRef"))
                    {
                        fldCustomer = new FullNameListID(child);
                    }
                    else if (child.Name.Equals("ClassRef"))
                    {
                        fldClass = new FullNameListID(child);
                    }
                    else if (child.Name.Equals("BillableStatus"))
                    {
                        // Any other text leaves the status at NotSet from Clear. These three
                        // strings are the enum member names that AddOrUpdate writes back through
                        // ToString.
                        switch (child.InnerText)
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
                }
                catch (Exception Exp)
                {
                    DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                }
                // Set on every pass of the loop, whether or not that child's parse threw.
                Initialized = true;
            }
        }

        public void AddOrUpdate(bool addIt, XmlDocument xdocRequest, System.Xml.XmlElement xelmBillNode)
        {
            // addIt picks the element name: true gives ExpenseLineAdd and false gives
            // ExpenseLineMod.
            string fsElementName = "";
            if (addIt)
            {
                fsElementName = "ExpenseLineAdd";
            }
            else
            {
                fsElementName = "ExpenseLineMod";
            }

            // create the new node for the bill in the request
            System.Xml.XmlElement xelmBillNode2 = xdocRequest.CreateElement(fsElementName);
            xelmBillNode.AppendChild(xelmBillNode2);
            // Only a modify request carries TxnLineID, and an empty ID is sent as "-1".
            if (!addIt)
            {
                // is mod request, add list id and check validity
                if (ID == "") { SetID("-1"); }
                localSession.AppendRequest(xdocRequest, xelmBillNode2, "TxnLineID", ID);
            }

            // add the node for the bill
            Session.AppendRequest(xdocRequest, xelmBillNode2, "AccountRef", fldAccount);
            // Amount, Memo, CustomerRef and ClassRef are passed every time from their current
            // values, unlike BillableStatus below.
            localSession.AppendRequest(xdocRequest, xelmBillNode2, "Amount", CCRQConvert.Amount(fldAmount));
            localSession.AppendRequest(xdocRequest, xelmBillNode2, "Memo", Memo);
            localSession.AppendRequest(xdocRequest, xelmBillNode2, "CustomerRef", Customer);
            localSession.AppendRequest(xdocRequest, xelmBillNode2, "ClassRef", Class);
            if (BillableStatus != enQBillableStatus.NotSet) { localSession.AppendRequest(xdocRequest, xelmBillNode2, "BillableStatus", BillableStatus.ToString()); }
        }

    }

}
