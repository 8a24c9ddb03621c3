/*
 * Builds and sends a general report query through the session, returning the response document or
 * null on error. Find picks the summary or detail request, response and type element names,
 * appends the report name, then appends each stored filter, or a ReportDateMacro of All when none
 * were added. The filter list is created by Clear, which the constructor calls, so AddFilter works
 * right after construction. ResetFilter starts an empty list. The Query override that takes
 * filters returns null, so Find is the path that sends requests.
 */
namespace DALROTIX
{
    #region Using statements
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;

    using DALROTIX;
    #endregion

    public class DALROTIXQuickXReport : DALROTIX.Quick.BaseFileObject {
        
        //List of filters
        private ArrayList reportFilters;

        public DALROTIXQuickXReport(DALROTIX.Quick.Session inSession)
            : base("", inSession) {
                // Clear creates the filter list through ResetFilter; without it AddFilter and
                // Query would hit a null list.
                Clear();
        }

        protected override XmlNodeList Query(params DALROTIX.Quick.Filter[] inFilter) {
            return null;
        }
      
        public override bool PassMinLevel() {
            // Report requests are made at version 2.0.
            return CurrentSession.VersionTest(2.0);
        }

        public override DALROTIX.Quick.enQBProduct QBProductRequired() {
            return DALROTIX.Quick.enQBProduct.Pro;
        }
      
        /// <summary>
        /// Replaces the list rather than emptying it, so filters added before the call no longer
        /// affect later queries.
        /// </summary>
        public void ResetFilter() {
            reportFilters = new ArrayList();
        }

        public void AddFilter(DALROTIX.Quick.Filter inFilter) {
            reportFilters.Add(inFilter);
        }

        /// <summary>
        /// Defaults to the summary request type with "SalesByItemSummary" as the report name.
        /// </summary>
        public XmlDocument Find()
        {
            return Query(true, "SalesByItemSummary");
        }

        public XmlDocument Find(bool summary, string reportName)
        {
            return Query(summary, reportName);
        }

        protected override void Clear() {
            base.Clear();
            ResetFilter();
        }

        protected override string QueryRequest() {
            return "Rq";
        }
      
        protected override string QueryResponse() {
            return "Rs";
        }
      
        public override DALROTIX.Quick.enObjectType ObjectType() {
            return DALROTIX.Quick.enObjectType.NotSet;
        }

        protected override DALROTIX.Quick.enObjectClass ObjectClass() {
            return DALROTIX.Quick.enObjectClass.Report;
        }
    
        protected override void TransferIn(XmlNode inData) {
        }

        /// <summary>
        /// Example: Find(false, name) sends a GeneralDetailReportQueryRq with
        /// GeneralDetailReportType set to name and reads the GeneralDetailReportQueryRs element of
        /// the reply.
        /// </summary>
        protected virtual XmlDocument Query(bool summary, string reportName)
        {
            double ver = 2.0f;
            XmlDocument requestXmlDoc;
            XmlElement inside;
            string type;
            string rq;
            string rs;

            if (summary)
            {
                type = @"GeneralSummaryReportType";
                rq = @"GeneralSummaryReportQueryRq";
                rs = @"GeneralSummaryReportQueryRs";
            }
            else
            {
                type = @"GeneralDetailReportType";
                rq = @"GeneralDetailReportQueryRq";
                rs = @"GeneralDetailReportQueryRs";
            }

            requestXmlDoc = localSession.MakeRequest(rq, out inside);
            localSession.AppendRequest(requestXmlDoc, inside, type, reportName);

            // With no filters the request asks for all dates; once any filter is added, the date
            // range comes only from the filters.
            if (reportFilters.Count < 1)
                localSession.AppendRequest(requestXmlDoc, inside, "ReportDateMacro", "All");
            else
            {
                foreach (DALROTIX.Quick.Filter filter in reportFilters)
                    filter.AppendRequest(localSession, requestXmlDoc, inside, DALROTIX.Quick.enObjectClass.Report);
            }


            //Process and return the response, process any error messages and return null if error.
            string errorMessage;
            XmlDocument qbReturnDoc;
            XmlNodeList qbListNode;
            // Response is asked for at version 2.0, matching PassMinLevel; a failed response gives
            // null rather than an exception, so callers must check the result.
            if (localSession.Response(requestXmlDoc, rs, "Report Query", ver, out qbReturnDoc, out qbListNode, out errorMessage))
                return qbReturnDoc;
            else
                return null;
        }

        public override string ClassName() {
            return "DALROTIXQuickXReport";
        }
    }
}
