/*
 * Turns sales rep records from a query response into SalesRep objects, and those objects into rows
 * of a DALROTIXQuickSalesRep data set. DataList and MultiList call List, which calls Query with
 * MinLevel and the caller's filters and builds one object per returned node through the private
 * constructor and TransferIn. SalesRepRow then copies Initial, IsActive and FullName into a new
 * row for each object. A null query result gives an empty data set, and failures while listing are
 * logged and rethrown as DALROTIXException 3200 or 3201.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace DALROTIX.Quick
{
    public class SalesRep : BaseFileObject
    {
        private string fldInitial;
        private FullNameListID fldSalesRepEntity;

        public SalesRep(Session inSession)
            : base("", inSession)
        {
            // Starts from the base class's cleared state, since this class adds no defaults of its
            // own.
            Clear();
        }

        /// <summary>
        /// Private because List is the only creator of filled instances, one per node of the query
        /// response.
        /// </summary>
        private SalesRep(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            Clear();
            TransferIn(inData);
        }

        public override string ClassName()
        {
            return "SalesRep";
        }

        //Properties
        public string Initial
        {
            // The stored value is kept as received; the limit of 5 is applied through maxString
            // only when it is read.
            get { return maxString(fldInitial, 5); }
            set { fldInitial = value; }
        }

        //dbClear Clear routine
        protected override void Clear()
        {
            base.Clear();
        }

        protected override void UpdateCustomFieldDefinitions()
        {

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
            return enObjectType.SalesRep;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        //dbTransfer data Routine for 'XMLSchemaClass'
        protected override void TransferIn(XmlNode inData)
        {
            // Resets state first, so fields from an earlier transfer cannot survive into a record
            // whose node lacks them.
            Clear();

            // Stored before the null and empty checks, so originalData reflects even a null or
            // childless input.
            originalData = inData;
            if (inData == null)
            {
                return;
            }

            //if no child nodes, get out
            if (!inData.HasChildNodes)
            {
                return;
            }

            // Child element names are matched exactly and case-sensitively; unrecognised elements
            // are ignored.
            XmlNodeList dbNodeList = inData.ChildNodes;

            foreach (XmlNode dbNode in dbNodeList)
            {
                // Each node is guarded on its own, so one unparsable value is logged and the rest
                // of the record is still read.
                try
                {
                    if (dbNode.Name.Equals("ListID"))
                    {
                        SetID(dbNode.InnerText);
                    }
                    else if (dbNode.Name.Equals("TimeCreated"))
                    {
                        TimeCreated = xmlToDateTime(dbNode.InnerText);
                    }
                    else if (dbNode.Name.Equals("TimeModified"))
                    {
                        TimeModified = xmlToDateTime(dbNode.InnerText);

                    }
                    else if (dbNode.Name.Equals("EditSequence"))
                    {
                        EditSequence = dbNode.InnerText;
                    }
                    else if (dbNode.Name.Equals("IsActive"))
                    {
                        IsActive = xmlToBool(dbNode.InnerText);

                    }
                    else if (dbNode.Name.Equals("SalesRepEntityRef"))
                    {
                        // The rep's display name comes from the FullName inside this reference
                        // rather than from an element of its own.
                        fldSalesRepEntity = new FullNameListID(dbNode);
                        SetName(fldSalesRepEntity.FullName);
                    }
                    else if (dbNode.Name.Equals("Initial"))
                    {
                        fldInitial = dbNode.InnerText;
                    }
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }


        /// <summary>
        /// Every query for this type passes the fixed minimum level of 1.0 together with the
        /// caller's filters.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }


        public override bool PassMinLevel()
        {
            // True when the current session's version test accepts level 1.0.
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1.0;
        }

        public SalesRep[] List(Filter[] inFilter)
        {
            try
            {
                //Get the list from QB
                XmlNodeList xmlNodes;
                // A null result here means the query itself failed, which is passed back to
                // callers as a null array rather than an exception.
                xmlNodes = Query(inFilter);
                if (xmlNodes != null)
                {
                    SalesRep[] returnThese = new SalesRep[xmlNodes.Count];
                    for (int i = 0; i < xmlNodes.Count; i++)
                    {
                        try
                        {
                            // Each node becomes a separate object sharing this instance's session.
                            returnThese[i] = new SalesRep(xmlNodes[i], localSession);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return (returnThese);
                }
                else //QB error - return null
                {
                    return (null);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(3200, "Cannot create a list of SalesRep records", ex);
            }
        }

        public string[] NameList(params Filter[] inFilter)
        {
            // Names come from the FullName inside each SalesRepEntityRef, the same source
            // TransferIn uses for the name.
            return NameListQuery("SalesRepEntityRef", "FullName", inFilter);
        }

        public DALROTIXQuickSalesRep DataList(params Filter[] qryFilter)
        {
            DALROTIXQuickSalesRep returnData;
            string[] returnNames;
            // Reuses MultiList and discards the name array it also builds.
            MultiList(out returnData, out returnNames, qryFilter);
            return returnData;
        }

        public void MultiList(out DALROTIXQuickSalesRep resData, out string[] resName,
            params Filter[] qryFilter)
        {
            // Built before the try so that a null list from List still yields an empty data set
            // and an empty name array.
            DALROTIXQuickSalesRep returnData = new DALROTIXQuickSalesRep();
            List<string> nameNames = new List<string>();
            int itmCount = 0;
            try
            {
                SalesRep[] workSalesRepList = List(qryFilter);
                if (workSalesRepList != null)
                {
                    foreach (SalesRep workSalesRep in workSalesRepList)
                    {
                        itmCount++;
                        DALROTIXQuickSalesRep.SalesRepDataRow expRow =
                            SalesRepRow(returnData, workSalesRep);
                        returnData.SalesRepData.Rows.Add(expRow);
                        // Names are added in step with rows, so resName[i] matches the i-th row
                        // added to SalesRepData.
                        nameNames.Add(workSalesRep.FullName);
                    }
                }
                resData = returnData;
                resName = nameNames.ToArray();
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(3201, "Cannot create a SalesRep DataSet", ex);
            }
        }

        /// <summary>
        /// Builds the same rows as MultiList but collects no names; errors are rethrown with the
        /// same code 3201.
        /// </summary>
        public DALROTIXQuickSalesRep DataList(bool includeExtensions, params Filter[] qryFilter)
        {
            DALROTIXQuickSalesRep returnData = new DALROTIXQuickSalesRep();
            int itmCount = 0;
            try
            {
                SalesRep[] workSalesRepList = List(qryFilter);
                if (workSalesRepList != null)
                {
                    foreach (SalesRep workSalesRep in workSalesRepList)
                    {
                        itmCount++;
                        DALROTIXQuickSalesRep.SalesRepDataRow expRow =
                            SalesRepRow(returnData, workSalesRep);
                        returnData.SalesRepData.Rows.Add(expRow);
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(3201, "Cannot create a SalesRep DataSet", ex);
            }
            return returnData;
        }

        protected static DALROTIXQuickSalesRep.SalesRepDataRow SalesRepRow(DALROTIXQuickSalesRep
            dsExport, SalesRep workRep)
        {
            // NewSalesRepDataRow only creates a row matching the table's schema; the caller must
            // still add it to SalesRepData.Rows.
            DALROTIXQuickSalesRep.SalesRepDataRow newRow = dsExport.SalesRepData.NewSalesRepDataRow();

            // If an assignment throws, the error is logged and the row is returned with only the
            // columns set before the failure.
            try
            {
                newRow.Initial =  workRep.Initial;
                newRow.IsActive = workRep.IsActive;
                newRow.Name = workRep.FullName;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }

            return newRow;
        }
    }
}
