/*
 * Reads transactions of any type through a transaction query. The static List runs the query with
 * the caller's filters and turns each returned node into a TransactionQuery filled by TransferIn.
 * TransferIn calls Clear first, so elements missing from a node keep their defaults. Errors are
 * logged rather than thrown, whether they happen in one element, in one node or in the whole
 * query.
 */
namespace DALROTIX.Quick
{
    using DALROTIX;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class TransactionQuery : BaseFileObject
    {
        /// <summary>
        /// Starts with the defaults from Clear; List uses this instance only to run the query.
        /// </summary>
        public TransactionQuery(Session inSession) : base("", inSession)
        {
            this.Clear();
        }

        /// <summary>
        /// Used by List for each node of the response.
        /// </summary>
        private TransactionQuery(XmlNode inData, Session inSession) : base("", inSession)
        {
            this.TransferIn(inData);
        }

        public double Amount { get; set; }

        public double AmountInHomeCurrency { get; set; }

        public FullNameListID Account { get; set; }

        public override string ClassName()
        {
            return "TransactionQuery";
        }

        /// <summary>
        /// Defaults: type NotSet, empty ID and references, all dates set to now, amounts 0,
        /// exchange rate 1 and an empty memo.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            this.TxnType = enObjectType.NotSet;
            this.TxnID = "";
            base.TimeCreated = System.DateTime.Now;
            base.TimeModified = System.DateTime.Now;
            this.Entity = new FullNameListID();
            this.TxnDate = System.DateTime.Now;
            this.Account = new FullNameListID();
            this.Amount = 0.0;
            this.Currency = new FullNameListID();
            this.ExchangeRate = 1.0;
            this.AmountInHomeCurrency = 0.0;
            this.Memo = "";
        }

        public FullNameListID Currency { get; set; }

        public FullNameListID Entity { get; set; }

        public double ExchangeRate { get; set; }

        /// <summary>
        /// Marks this query as needing the Pro product.
        /// </summary>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Never returns null. A node that fails to load is logged and skipped, while a failing
        /// query is logged as critical and the method returns an empty list.
        /// </summary>
        public static List<TransactionQuery> List(Session localSession, params Filter[] inFilter)
        {
            List<TransactionQuery> list = new List<TransactionQuery>();
            try
            {
                TransactionQuery query = new TransactionQuery(localSession);
                XmlNodeList data = query.Query(inFilter);
                if (data != null)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        try
                        {
                            TransactionQuery item = new TransactionQuery(data[i], localSession);
                            list.Add(item);
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                DALROTIXInfo.CurrentLogger.logCritical(exception2.Message);
            }
            return list;
        }

        public string Memo { get; set; }

        /// <summary>
        /// Version 4.0 is required both by PassMinLevel and by every query.
        /// </summary>
        public static double MinLevel()
        {
            return 4.0;
        }

        public override bool PassMinLevel()
        {
            return base.CurrentSession.VersionTest(MinLevel());
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return base.Query(MinLevel(), inFilter);
        }

        protected override string QueryRequest()
        {
            return "TransactionQueryRq";
        }

        protected override string QueryResponse()
        {
            return "TransactionQueryRs";
        }

       public System.DateTime TxnDate { get; set; }

        public string TxnID { get; set; }

        public string TxnLineID { get; set; }

        public enObjectType TxnType { get; set; }

        /// <summary>
        /// Always NotSet; the transaction's actual kind is held in TxnType.
        /// </summary>
        public override enObjectType ObjectType()
        {
            return enObjectType.NotSet;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// Clears first so values from an earlier load do not carry over. Only a node named
        /// TransactionRet is read, and unknown child elements are ignored. Initialized is set only
        /// when that node has children.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            this.Clear();
            base.originalData = inData;
            if (inData != null)
            {
                if (inData.Name.Equals("TransactionRet"))
                {
                    if (inData.HasChildNodes)
                    {
                        XmlNodeList childNodes = inData.ChildNodes;
                        // Each child is parsed in its own try, so one bad value is logged and the
                        // remaining elements still load.
                        foreach (XmlNode node in childNodes)
                        {
                            try
                            {
                                if (node.Name.Equals("TxnType"))
                                {
                                    try
                                    {
                                        // A type name that does not parse is logged, and TxnType
                                        // stays NotSet.
                                        this.TxnType = Enum<enObjectType>.Parse(node.InnerText);
                                    }
                                    catch (Exception exception)
                                    {
                                        DALROTIXInfo.CurrentLogger.logError(exception.Message);
                                    }
                                }
                                else if (node.Name.Equals("TxnID"))
                                {
                                    // TxnID becomes both the object's ID and TxnID, while
                                    // RefNumber becomes its name.
                                    this.SetID(node.InnerText);
                                    this.TxnID = node.InnerText;
                                }
                                else if (node.Name.Equals("TxnLineID"))
                                {
                                    this.TxnLineID = node.InnerText;
                                }
                                else if (node.Name.Equals("RefNumber"))
                                {
                                    this.SetName(node.InnerText);
                                }
                                else if (node.Name.Equals("TimeCreated"))
                                {
                                    base.TimeCreated = BaseFileObject.xmlToDateTime(node.InnerText);
                                }
                                else if (node.Name.Equals("TimeModified"))
                                {
                                    base.TimeModified = BaseFileObject.xmlToDateTime(node.InnerText);
                                }
                                else if (node.Name.Equals("EntityRef"))
                                {
                                    this.Entity = new FullNameListID(node);
                                }
                                else if (node.Name.Equals("AccountRef"))
                                {
                                    this.Account = new FullNameListID(node);
                                }
                                else if (node.Name.Equals("TxnDate"))
                                {
                                    this.TxnDate = BaseFileObject.xmlToDateTime(node.InnerText);
                                }
                                else if (node.Name.Equals("Amount"))
                                {
                                    this.Amount = BaseFileObject.xmlToDouble(node.InnerText);
                                }
                                else if (node.Name.Equals("CurrencyRef"))
                                {
                                    this.Currency = new FullNameListID(node);
                                }
                                else if (node.Name.Equals("ExchangeRate"))
                                {
                                    this.ExchangeRate = BaseFileObject.xmlToDouble(node.InnerText);
                                }
                                else if (node.Name.Equals("AmountInHomeCurrency"))
                                {
                                    this.AmountInHomeCurrency = BaseFileObject.xmlToDouble(node.InnerText);
                                }
                                else if (node.Name.Equals("Memo"))
                                {
                                    this.Memo = node.InnerText;
                                }
                            }
                            catch (Exception exception2)
                            {
                                DALROTIXInfo.CurrentLogger.logError(exception2.Message);
                            }
                        }
                        base.Initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// No custom field definitions are kept for transaction queries.
        /// </summary>
        protected override void UpdateCustomFieldDefinitions()
        {
        }

    }
}
