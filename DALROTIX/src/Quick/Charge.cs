using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using DevExpress.Xpo;
using System.Linq;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Model a Quickbooks customer charge: Charge, ChargeAdd, ChargeQuery
    /// </summary>
    public class Charge : BaseFileObject
    {
        /// <summary>
        /// TxnNumber is filled only from query results. Add never sends it.
        /// </summary>
        private int fldTxnNumber;
        private DateTime fldTxnDate;
        private FullNameListID fldCustomer;
        private FullNameListID fldItem;
        private double fldQuantity;
        private double fldRate;
        private double fldAmount;
        private string fldDescription;
        private FullNameListID fldARAccount;
        private FullNameListID fldClass;
        private DateTime fldBilledDate;
        private DateTime fldDueDate;
        /// <summary>
        /// Override is read from OverrideItemAccountRef on query but is never sent by Add.
        /// </summary>
        private FullNameListID fldOverride;

        /// <summary>
        /// </summary>
        public Charge(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Build a charge object from the Quickbooks version
        /// </summary>
        private Charge(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            Clear();
            TransferIn(inData);
        }

        /// <summary>
        /// Get Name of the customer receiving this item
        /// </summary>
        public string Customer
        {
            get { return fldCustomer.FullName; }
            // The customer name is cut to 209 characters before it is wrapped.
            set { fldCustomer = new FullNameListID(BaseFileObject.maxString(value, 209)); }
        }

        /// <summary>
        /// Get the transaction date
        /// </summary>
        public DateTime TxnDate
        {
            get { return fldTxnDate; }
            set
            {
                fldTxnDate = value;
            }
        }

        /// <summary>
        /// Set the sales item charged to the customer
        /// </summary>
        public string Item
        {
            get { return fldItem.FullName; }
            set
            {
                // The item name is not length-limited, unlike the other references.
                fldItem = new FullNameListID(value);
            }
        }

        /// <summary>
        /// Get quantity charged
        /// </summary>
        public double Quantity
        {
            get { return fldQuantity; }
            set
            {
                fldQuantity = value;
            }
        }

        /// <summary>
        /// Get the rate per unit for the item
        /// </summary>
        public double Rate
        {
            get { return fldRate; }
            set
            {
                fldRate = value;
            }
        }

        /// <summary>
        /// Get the amount for the item
        /// </summary>
        public double Amount
        {
            get { return fldAmount; }
            set { fldAmount = value; }
        }

        /// <summary>
        /// Get the merchanidse line item [req'd in quickbooks]
        /// </summary>
        public string Description
        {
            get { return fldDescription; }
            // The description is cut to 4095 characters.
            set { fldDescription = BaseFileObject.maxString(value, 4095); }
        }

        /// <summary>
        /// Get the AR account
        /// </summary>
        public string ARAccount
        {
            get { return fldARAccount.FullName; }
            set { fldARAccount = new FullNameListID(BaseFileObject.maxString(value, 159)); }
        }

        /// <summary>
        /// Get the QB class for the charge (optional)
        /// </summary>
        public string Class
        {
            get { return fldClass.FullName; }
            set { fldClass = new FullNameListID(BaseFileObject.maxString(value, 159)); }
        }

        public DateTime BilledDate
        {
            get { return fldBilledDate; }
            set
            {
                fldBilledDate = value;
            }
        }

        public DateTime DueDate
        {
            get { return fldDueDate; }
            set
            {
                fldDueDate = value;
            }
        }

        public string Override
        {
            get { return fldOverride.FullName; }
            set { fldOverride = new FullNameListID(BaseFileObject.maxString(value, 159)); }
        }

        /// <summary>
        /// Custom fields for the database are not used on this object
        /// </summary>
        protected override void UpdateCustomFieldDefinitions()
        {
        }

        /// <summary>
        /// QB Query command for this object
        /// </summary>
        protected override string QueryRequest()
        {
            return "ChargeQueryRq";
        }

        /// <summary>
        /// QB Query command for this object
        /// </summary>
        protected override string QueryResponse()
        {
            return "ChargeQueryRs";
        }

        /// <summary>
        /// Return Quickbook pbject type
        /// </summary>
        public override enObjectType ObjectType()
        {
            return enObjectType.Charge;
        }

        /// <summary>
        /// Quickbooks object class
        /// </summary>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// Transfer a charge record from Quickbooks to the member variables
        /// </summary>
        /// <param name="inData">Quickbooks XML Element containing the data</param>
        protected override void TransferIn(XmlNode inData)
        {
            // Every field goes back to its default first, so a reused object keeps no values from
            // an earlier record.
            Clear();

            originalData = inData;
            if (inData == null) return;
            if (!inData.HasChildNodes) return;

            XmlNodeList nl = inData.ChildNodes;
            foreach (XmlNode xNode in nl)
            {
                try
                {
                    // Each child is matched to one field at most. A parse failure is logged, and
                    // the other children are still read.
                    if (xNode.Name.Equals("RefNumber")) SetName(xNode.InnerText);
                    else if (xNode.Name.Equals("TxnID")) SetID(xNode.InnerText);
                    else if (xNode.Name.Equals("TimeCreated"))
                        TimeCreated = BaseFileObject.xmlToDateTime(xNode.InnerText);
                    else if (xNode.Name.Equals("TimeModified"))
                        TimeModified = BaseFileObject.xmlToDateTime(xNode.InnerText);
                    else if (xNode.Name.Equals("EditSequence")) EditSequence = xNode.InnerText;
                    else if (xNode.Name.Equals("TxnNumber")) fldTxnNumber = int.Parse(xNode.InnerText);
                    else if (xNode.Name.Equals("TxnDate")) fldTxnDate = BaseFileObject.xmlToDateTime(xNode.InnerText);
                    else if (xNode.Name.Equals("CustomerRef")) fldCustomer = new FullNameListID(xNode);
                    else if (xNode.Name.Equals("ItemRef")) fldItem = new FullNameListID(xNode);
                    else if (xNode.Name.Equals("Quantity")) fldQuantity = xmlToDouble(xNode.InnerText);
                    else if (xNode.Name.Equals("Rate")) fldRate = xmlToDouble(xNode.InnerText);
                    else if (xNode.Name.Equals("Amount")) fldAmount = xmlToDouble(xNode.InnerText);
                    else if (xNode.Name.Equals("Desc")) fldDescription = xNode.InnerText;
                    else if (xNode.Name.Equals("ARAccountRef")) fldARAccount = new FullNameListID(xNode);
                    else if (xNode.Name.Equals("ClassRef")) fldClass = new FullNameListID(xNode);
                    else if (xNode.Name.Equals("BilledDate")) fldBilledDate = BaseFileObject.xmlToDateTime(xNode.InnerText);
                    else if (xNode.Name.Equals("DueDate")) fldDueDate = BaseFileObject.xmlToDateTime(xNode.InnerText);
                    else if (xNode.Name.Equals("OverrideItemAccountRef")) fldOverride = new FullNameListID(xNode);
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            // Initialized is set even when some children failed to parse. It stays false only when
            // the input is null or empty.
            Initialized = true;
        }

        /// <summary>
        /// Clear to empty
        /// </summary>
        protected void Clear()
        {
            base.Clear();
            // Dates default to the current time, not MinValue, so an unset date is sent by Add as
            // the present moment.
            fldTxnDate = System.DateTime.Now;
            fldTxnNumber = 0;
            fldCustomer = new FullNameListID();
            fldItem = new FullNameListID();
            fldQuantity = 0.0;
            fldRate = 0.0;
            fldAmount = 0.0;
            fldDescription = "";
            fldARAccount = new FullNameListID();
            fldClass = new FullNameListID();
            fldBilledDate = DateTime.Now;
            fldDueDate = DateTime.Now;
            fldOverride = new FullNameListID();
        }

        /// <summary>
        /// Perform a query on a database
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return base.Query(MinLevel(), inFilter);
        }

        /// <summary>
        /// Class name
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "Charge";
        }

        /// <summary>
        /// Spell out what version of QuickBooks the item is available on
        /// </summary>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        #region "Send Entity To QuickBooks"

        /// <summary>
        /// Localized minimum required for insert and modify
        /// </summary>
        /// <returns></returns>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        /// <summary>
        /// Minimum level required for insert and modify
        /// </summary>
        /// <returns></returns>
        public static double MinLevel()
        {
            return 2.0;
        }

        /// <summary>
        /// Add A Charge Object To Quickbooks [QB is ChargeAdd/ChargeAddRq]
        /// </summary>
        /// <returns>Returns a status (true or false), details are found in Message function</returns>
        /// <param name="message">Outputs a message string</param>
        public bool Add(out string message)
        {
            XmlDocument inRequest;
            XmlElement inRequestElement;
            XmlDocument response;
            XmlNodeList returnData;

            // Start request
            try
            {
                inRequest = localSession.MakeRequest("ChargeAddRq", "ChargeAdd"
                    , out inRequestElement);

                // Blank values are suppressed only while this request is built. The finally block
                // puts the session flag back to true, even if an exception is thrown.
                localSession.AllowBlanks = false;

                // If the item has no "number", then use a blank
                if (FullName == " ") SetName("");

                // Add Charge Details
                Session.AppendRequest(inRequest, inRequestElement, "CustomerRef", fldCustomer);
                Session.AppendRequest(inRequest, inRequestElement, "TxnDate", fldTxnDate);
                localSession.AppendRequest(inRequest, inRequestElement, "RefNumber", FullName);

                Session.AppendRequest(inRequest, inRequestElement, "ItemRef", fldItem);
                Session.AppendRequest(inRequest, inRequestElement, "Quantity", fldQuantity);
                Session.AppendRequest(inRequest, inRequestElement, "Rate", fldRate);
                // Amount goes through CCRQConvert.Amount, while Quantity and Rate are appended as
                // raw doubles.
                localSession.AppendRequest(inRequest, inRequestElement, "Amount", CCRQConvert.Amount(fldAmount));
                localSession.AppendRequest(inRequest, inRequestElement, "Desc", fldDescription);
                Session.AppendRequest(inRequest, inRequestElement, "ARAccountRef", fldARAccount);
                Session.AppendRequest(inRequest, inRequestElement, "ClassRef", fldClass);
                Session.AppendRequest(inRequest, inRequestElement, "BilledDate", fldBilledDate);
                Session.AppendRequest(inRequest, inRequestElement, "DueDate", fldDueDate);

                // Make request and check the response
                if (!localSession.Response(inRequest, "ChargeAddRs",
                    FullName, MinLevel(), out response, out returnData, out message))
                {
                    // Returning false here still runs the finally, so AllowBlanks is restored.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Cannot use a "DebugString" - that function returns the request, not the response
                string errorMessage = String.Format("Cannot add Charge: {0}, {1}",
                    this.FullName, ex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(errorMessage);
                throw new DALROTIXException(this, 3030, errorMessage, ex);
            }
            finally
            {
                localSession.AllowBlanks = true;
            }

            // Attempt to fill TxnID and ReferenceNumber with returned values
            try
            {
                // Only the first returned element is read, and only if it is a ChargeRet. The
                // server's TxnID, EditSequence and RefNumber then replace the local values.
                if (returnData.Count > 0 && returnData.Item(0).Name.Equals("ChargeRet"))
                {
                    XmlNodeList elems = returnData.Item(0).ChildNodes;
                    foreach (XmlNode xNode in elems)
                    {
                        if (xNode.Name.Equals("TxnID")) SetID(xNode.InnerText);
                        else if (xNode.Name.Equals("TimeCreated"))
                            TimeCreated = BaseFileObject.xmlToDateTime(xNode.InnerText);
                        else if (xNode.Name.Equals("TimeModified"))
                            TimeModified = BaseFileObject.xmlToDateTime(xNode.InnerText);
                        else if (xNode.Name.Equals("EditSequence")) EditSequence = xNode.InnerText;
                        else if (xNode.Name.Equals("RefNumber")) SetName(xNode.InnerText);
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 3031, String.Format("Cannot add Charge {0}", this.FullName), ex);
            }

            // On success the message holds the reference number that is now stored, not an empty
            // string.
            message = this.FullName; // No failure
            currentStatus = enUpdateStatus.Added;
            return true;
        }
        #endregion

        /// <summary>
        /// List the Transactions in Quickbooks
        /// </summary>
        /// <param name="inSession">Session the query occurs in</param>
        /// <param name="inFilter">Inline filter for the records</param>
        public static SortedList<string, Charge> TxnList(Session localSession, params Filter[] inFilter)
        {
            // Keyed by TxnID. A record that fails to parse, or that repeats a key, is logged and
            // left out.
            SortedList<string, Charge> outList = new SortedList<string, Charge>();

            // Create an object to hold the query
            Charge anObject = new Charge(localSession);

            try
            {
                // Perform the query
                XmlNodeList returnData = anObject.Query(inFilter);

                // Return null if there is no data, otherwise load each row into a new object
                if (returnData != null)
                {
                    for (int i = 0; i < returnData.Count; i++)
                    {
                        try
                        {
                            Charge newObject = new Charge(returnData[i], localSession);
                            outList.Add(newObject.ID, newObject);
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
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
            return outList;
        }
    }
}
