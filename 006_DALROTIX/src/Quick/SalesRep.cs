/*
 * Represents one sales rep list entry read from query response XML, with its initials, active flag
 * and the name taken from the SalesRepEntityRef full name. List sends the query and builds one
 * SalesRep per returned node through the private XML constructor. MultiList and DataList then copy
 * that array into rows of a DALROTIXQuickSalesRep dataset, and MultiList also returns the names in
 * the same order. Failures in List or in dataset building are logged as critical and rethrown as
 * DALROTIXException with code 3200 or 3201.
 */
namespace DALROTIX.Quick
{
    using System;

    using System.Data;
    using System.Windows.Forms;
    using System.Collections;
    using System.Xml;
    using DALROTIX;

    public class SalesRep : BaseFileObject
    {
        #region Fields
        private DateTime fldTimeCreated;
        private DateTime fldTimeModified;
        private string fldEditSequence;
        private bool fldIsActive;
        private string fldInitial;
        private FullNameListID fldSalesRepEntity;
        #endregion

        #region Constructor
        public SalesRep(Session inSession)
            : base("", inSession)
        {
            this.Clear();
        }

        /// <summary>
        /// Used by List to turn each returned node into an object.
        /// </summary>
        private SalesRep(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            this.Clear();
            TransferIn(inData);
        }
        #endregion

        #region Overrides
        public override string ClassName()
        {
            return "SalesRep";
        }

        #endregion

        #region Properties

        public string Initial
        {
            // Truncation happens on read, so the stored value keeps the full text. For example,
            // "ABCDEFG" is returned as "ABCDE".
            get { return maxString(fldInitial, 5); }
            set { fldInitial = value; }
        }

        public bool IsActive
        {
            get { return fldIsActive; }
            set { fldIsActive = value; }
        }
        #endregion


        #region Overridable procedures
        protected override void Clear()
        {
            base.Clear();
        }

        protected override string QueryRequest()
        {
            return "SalesRepQueryRq";
        }

        protected override string QueryResponse()
        {
            return "SalesRepQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.objSalesRep;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Reads the rep's fields from one response node. An exception on one element is logged and
        /// the remaining elements are still read.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();

            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;

            XmlNodeList allNodes = inData.ChildNodes;
            foreach (XmlNode node in allNodes)
            {
                try
                {
                    if (node.Name.Equals("ListID"))
                        SetID(node.InnerText);
                    else if (node.Name.Equals("TimeCreated"))
                        fldTimeCreated = xmlToDateTime(node.InnerText);
                    else if (node.Name.Equals("TimeModified"))
                        fldTimeModified = xmlToDateTime(node.InnerText);
                    else if (node.Name.Equals("EditSequence"))
                        fldEditSequence = node.InnerText;
                    else if (node.Name.Equals("IsActive"))
                        fldIsActive = xmlToBool(node.InnerText);
                    else if (node.Name.Equals("SalesRepEntityRef"))
                    {
                        fldSalesRepEntity = new FullNameListID(node);
                        // The rep has no name element of its own, so its name comes from the full
                        // name of the entity reference.
                        SetName(fldSalesRepEntity.FullName);
                    }
                    else if (node.Name.Equals("Initial"))
                        fldInitial = node.InnerText;
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
        }

        #region Supportive Procedures
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.QBPOS;
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            double version = 1.0;
            // The query always uses version 1.0, whatever filters are given.
            XmlNodeList allNodes = base.Query(version, inFilter);
            return allNodes;
        }
        #endregion

        /// <summary>
        /// The array is sized to the node count. A node whose construction throws leaves a null
        /// slot rather than shortening the array. Returns null when Query returns null.
        /// </summary>
        public SalesRep[] List(Filter[] inFilter)
        {
            try
            {
                XmlNodeList nodeSet = Query(inFilter);
                if (nodeSet != null)
                {
                    SalesRep[] list = new SalesRep[nodeSet.Count];
                    for (int i = 0; i < nodeSet.Count; i++)
                    {
                        try
                        {
                            list[i] = new SalesRep(nodeSet[i], localSession);
                        }
                        catch { continue; }
                    }
                    return list;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw (new DALROTIXException(3200, "Cannot create a list of SalesRep records", ex));
            }
        }

        public string[] NameList(params Filter[] inFilter)
        {
            // Names come from the FullName inside each SalesRepEntityRef.
            return NameListQuery("SalesRepEntityRef", "FullName", inFilter);
        }

        /// <summary>
        /// Query and build details about sales reps defined by user.
        /// </summary>
        /// <param name="qryFilter"></param>
        /// <returns></returns>
        public DALROTIXQuickSalesRep DataList(params Filter[] qryFilter)
        {
            DALROTIXQuickSalesRep ds;
            string[] res;
            // Delegates to MultiList and discards the name array.
            MultiList(out ds, out res, qryFilter);
            return ds;
        }

        /// <summary>
        /// Query and build details about sales reps defined by user.
        /// </summary>
        /// <param name="resData">Returned DataSet of resulting sales reps</param>
        /// <param name="resName">Returned Array of sales rep names in same sequence as the DataSet</param>
        /// <param name="qryFilter">Standard QuickBooks POS query filter items, NameFilter, AccountType, ActiveStatus</param>
        public void MultiList(out DALROTIXQuickSalesRep resData, out string[] resName, params Filter[] qryFilter)
        {
            // resName lines up index for index with the dataset rows. When List returns null, both
            // outputs are empty rather than null.
            DALROTIXQuickSalesRep ds = new DALROTIXQuickSalesRep();
            ArrayList aln = new ArrayList();
            int count = 0;
            try
            {
                SalesRep[] list = List(qryFilter);
                if (list != null)
                {
                    foreach (SalesRep sr in list)
                    {
                        count++;
                        DALROTIXQuickSalesRep.SalesRepDataRow dr = SalesRepRow(ds, sr);
                        ds.SalesRepData.Rows.Add(dr);
                        aln.Add(sr.FullName);
                    }
                }
                resData = ds;
                resName = (string[])aln.ToArray(typeof(string));
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw (new DALROTIXException(3201, "Cannot create a SalesRep DataSet", ex));
            }
        }

        public DALROTIXQuickSalesRep DataList(bool includeExtensions, params Filter[] qryFilter)
        {
            // Builds the same rows as MultiList without collecting names.
            DALROTIXQuickSalesRep ds = new DALROTIXQuickSalesRep();
            int count = 0;
            try
            {
                SalesRep[] list = List(qryFilter);
                if (list != null)
                {
                    foreach (SalesRep sr in list)
                    {
                        count++;
                        DALROTIXQuickSalesRep.SalesRepDataRow dr = SalesRepRow(ds, sr);
                        ds.SalesRepData.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw (new DALROTIXException(3201, "Cannot create a SalesRep DataSet", ex));
            }
            return ds;
        }

        /// <summary>
        /// Creates a row without adding it, so callers add it to SalesRepData. Initial comes
        /// through the property, so it is already cut to 5 characters.
        /// </summary>
        protected static DALROTIXQuickSalesRep.SalesRepDataRow SalesRepRow(DALROTIXQuickSalesRep dsExport, SalesRep workRep)
        {
            DALROTIXQuickSalesRep.SalesRepDataRow dr = dsExport.SalesRepData.NewSalesRepDataRow();
            try
            {
                dr.Initial = workRep.Initial;
                dr.IsActive = workRep.IsActive;
                dr.Name = workRep.FullName;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
            return dr;
        }
        #endregion
    }
}
