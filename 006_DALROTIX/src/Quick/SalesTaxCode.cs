/*
 * Represents one sales tax code list entry read from query response XML: its name, taxable flag,
 * description and active state. List sends the query and builds one SalesTaxCode per returned node
 * through the private XML constructor. NameList returns the names from the Name element. When the
 * session reports IsCanada, Query, List and NameList all return null without sending any query.
 */
namespace DALROTIX.Quick
{
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using DALROTIX;

    public class SalesTaxCode : BaseFileObject
    {
        #region Fields
        private DateTime fldTimeCreated;
        private DateTime fldTimeModified;
        private string fldEditSequence;
        private bool fldIsActive;
        private bool fldIsTaxable;
        private string fldDescription;
        #endregion

        #region Constructor
        public SalesTaxCode(Session inSession)
            : base("", inSession)
        {
            this.Clear();
        }

        /// <summary>
        /// Used by List to build each entry from a response node.
        /// </summary>
        private SalesTaxCode(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            this.Clear();
            TransferIn(inData);
        }
        #endregion

        #region Overrides
        public override string ClassName()
        {
            return "SalesTaxCode";
        }

        #endregion

        #region Properties
        
        public bool IsTaxable
        {
            get { return fldIsTaxable; }
            set { fldIsTaxable = value; }
        }

        public string Description
        {
            get { return fldDescription; }
            set
            {
                // Truncated to 31 characters on assignment. TransferIn writes fldDescription
                // directly, so a description read from XML keeps its full length.
                fldDescription = maxString(value, 31);
            }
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
            return "SalesTaxCodeQueryRq";
        }

        protected override string QueryResponse()
        {
            return "SalesTaxCodeQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.objSalesTaxCode;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Each recognised element fills one field. An exception on one element is logged and the
        /// loop continues.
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
                    else if (node.Name.Equals("Name"))
                        SetName( node.InnerText);
                     else if (node.Name.Equals("IsTaxable"))
                        fldIsTaxable = xmlToBool(node.InnerText);
                    else if (node.Name.Equals("Desc"))
                        fldDescription = node.InnerText;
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
            // Returns null for IsCanada sessions, and callers such as List treat that the same as
            // an empty response.
            if (localSession.IsCanada)
                return null;
            XmlNodeList allNodes = base.Query(version, inFilter);
            return allNodes;
        }
        #endregion

        /// <summary>
        /// Failures are logged and rethrown as DALROTIXException 3600. A node that fails to build
        /// leaves a null slot in the array.
        /// </summary>
        public SalesTaxCode[] List(Filter[] inFilter)
        {
            try
            {
                if (localSession.IsCanada)
                    return null;

                XmlNodeList nodeSet = Query(inFilter);
                if (nodeSet != null)
                {
                    SalesTaxCode[] list = new SalesTaxCode[nodeSet.Count];
                    for (int i = 0; i < nodeSet.Count; i++)
                    {
                        try
                        {
                            list[i] = new SalesTaxCode(nodeSet[i], localSession);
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
                throw (new DALROTIXException(3600, "Cannot create a list of SalesTaxCode records", ex));
            }
        }

        public string[] NameList(params Filter[] inFilter)
        {
            // Checked here as well so IsCanada sessions get null before any name query is built.
            if (localSession.IsCanada)
                return null;
            return NameListQuery("Name", null, inFilter);
        }
        #endregion
    }
}
