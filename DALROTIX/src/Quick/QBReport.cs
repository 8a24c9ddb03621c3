/*
 * Sends general summary or detail report queries through the session and, for the stock-status
 * subclass, turns the report XML that comes back into a sorted list of per-item records. QBReport
 * keeps a list of filters that Clear and ResetFilter replace with an empty one, and that AddFilter
 * and the SetReport helpers append to. Query(bool, string) chooses the request and response
 * element names from the summary flag and builds the request with the session. It then adds either
 * every stored filter or a default date macro, and returns the response document, or null if the
 * session reports failure. QBReportInventoryStockStatus asks for a fixed report name, and its
 * GetData first maps column types to colID numbers from the header, then reads each data row by
 * matching colIDs against that map.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace DALROTIX.Quick
{
    public class QBReport : BaseFileObject
    {
        /// <summary>
        /// Filters appended to the next query, in the order they were added; the list is built by
        /// ResetFilter, which the constructor reaches through Clear.
        /// </summary>
        private ArrayList reportFilters;

        public QBReport(Session inSession) : base("", inSession)
        {
            // Clear runs the override below, which creates the filter list; until then the field
            // is null and AddFilter would throw.
            Clear();
            repType = enReportType.NotSet;
        }
    
        /// <summary>
        /// The filter-array overload returns null; report requests go through Query(bool, string)
        /// instead.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        /// <summary>
        /// Set to NotSet by this constructor; a subclass constructor runs afterwards and overwrites
        /// it with its own report type.
        /// </summary>
        public enReportType repType
        { get; protected set; }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Replaces the list instead of emptying it and also clears base state, so every filter
        /// added so far is dropped.
        /// </summary>
        public void ResetFilter()
        {
            reportFilters = new ArrayList();
            base.Clear();
        }

        public void AddFilter(Filter inFilter)
        {
            reportFilters.Add(inFilter);
        }

        /// <summary>
        /// Begin and end are both set to the same date, so the period spans that single day.
        /// </summary>
        public void SetReportEndDate(DateTime setDate)
        {
            Filter f = new Filter(enFilterType.ReportPeriod);
            f.DateRangeEnd = setDate;
            f.DateRangeBegin = setDate;
            AddFilter(f);
        }

        /// <summary>
        /// The two dates are stored as given; their order is not checked here. Each call adds
        /// another filter, so calling this twice puts two period filters into the request.
        /// </summary>
        public void SetReportDate(DateTime startdate, DateTime enddate)
        {
            Filter f = new Filter(enFilterType.ReportPeriod);
            f.DateRangeBegin = startdate;
            f.DateRangeEnd = enddate;
            AddFilter(f);
        }

        /// <summary>
        /// Selects the period with a named date macro instead of explicit begin and end dates.
        /// </summary>
        public void SetReportDate(enDateOption dateOption)
        {
            Filter f = new Filter(enFilterType.ReportDateMacro, dateOption);
            AddFilter(f);
        }

        /// <summary>
        /// Subclasses override this to ask for a different report; GetData calls it through the
        /// virtual slot.
        /// </summary>
        public virtual XmlDocument Find()
        {
            return Query(true, "SalesByItemSummary");
        }

        public XmlDocument Find(bool summary, string reportName)
        {
            return Query(summary, reportName);
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        protected override void Clear()
        {
            ResetFilter();
        }

        protected override string QueryRequest()
        {
            return "Rq";
        }

        protected override string QueryResponse()
        {
            return "Rs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.NotSet;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Report;
        }

        protected override void TransferIn(XmlNode inData)
        {
        }

        /// <summary>
        /// Compares the session version against the same 2.0 that Query passes to Response.
        /// </summary>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 2.0;
        }

        /// <summary>
        /// Builds one report request, sends it, and returns the response document, or null when
        /// Response returns false; the error text is discarded.
        /// </summary>
        protected virtual XmlDocument Query(bool summary, string reportName)
        {
            XmlDocument query;
            string queryType;
            string reportQueryRq;
            string reportQueryRs;
            // With summary true the names are GeneralSummaryReportType,
            // GeneralSummaryReportQueryRq and GeneralSummaryReportQueryRs; with false the Detail
            // forms are used. The report name becomes the value of the type element.
            if (summary)
            {
                queryType = "GeneralSummaryReportType";
                reportQueryRq = "GeneralSummaryReportQueryRq";
                reportQueryRs = "GeneralSummaryReportQueryRs";
            }
            else
            {
                queryType = "GeneralDetailReportType";
                reportQueryRq = "GeneralDetailReportQueryRq";
                reportQueryRs = "GeneralDetailReportQueryRs";
            }



            XmlDocument rsp;
            XmlNodeList rspNodes;
            XmlElement rqGenDetailReportQuery;
            // MakeRequest returns the request document and hands back the query element; the
            // report type is appended to it before any date selection.
            query = localSession.MakeRequest(reportQueryRq, out rqGenDetailReportQuery);
            localSession.AppendRequest(query, rqGenDetailReportQuery, queryType, reportName);
            // With an empty filter list, ReportDateMacro "All" is added so the request always
            // carries a date selection; otherwise each filter writes itself into the query
            // element.
            if (reportFilters.Count < 1)
                localSession.AppendRequest(query, rqGenDetailReportQuery, "ReportDateMacro", "All");
            else foreach (Filter filter in this.reportFilters)
                filter.AppendRequest(this.localSession, query, rqGenDetailReportQuery, enObjectClass.Report);


            string errText;
            if (localSession.Response(query, reportQueryRs, "Report Query", MinLevel(), out rsp, out rspNodes, out errText))
                return rsp;
            return null;
        }



        public override string ClassName()
        {
            return "DALROTIXQuickXReport";
        }
    }

    /// <summary>
    /// Stock-status report whose GetData turns the summary report into one record per item.
    /// </summary>
    public class QBReportInventoryStockStatus : QBReport
    {
        public QBReportInventoryStockStatus(Session inSession)
            : base(inSession)
        {
            repType = enReportType.InventoryStockStatus;
        }

        /// <summary>
        /// Always requests the summary form of the InventoryStockStatusByItem report.
        /// </summary>
        public override XmlDocument Find()
        {
            return Query(true, "InventoryStockStatusByItem");
        }

        /// <summary>
        /// Works in two passes: the ColDesc header decides which colID holds which value, then
        /// every DataRow is read using those ids. The result is keyed and sorted by item name.
        /// </summary>
        public SortedList<string, ItemReportInfoStockStatus> GetData()
        {
            SortedList<string, ItemReportInfoStockStatus> outData = new SortedList<string, ItemReportInfoStockStatus>();
            string stringVal;
            int intVal;
            // Each column id starts at 0 and stays 0 if the header has no matching ColType.
            int colID_ItemDesc = 0;
            int colID_QtyOnHand = 0;
            int colID_UnitOfMeasureUnit = 0;
            int colID_QtyOnSOrder = 0;
            int colID_QtyForAssemblies = 0;
            int colID_QtyAvailable = 0;
            int colID_QtyOnOrder = 0;
            int colID_EarliestReceiptDate = 0;

            XmlDocument rsp = Find();
            // A failed query gives an empty list, not null.
            if (rsp == null) return outData;
            XmlNodeList nodes = rsp.GetElementsByTagName("ReportRet");
            // Only the first ReportRet element is read; if there is none, or it is empty, an error
            // is logged and the list is returned empty.
            if (nodes.Count < 1 || !nodes[0].HasChildNodes)
            {
                DALROTIXInfo.CurrentLogger.logError("ReportHeader has no noded");
                return outData;
            }
            XmlNodeList childNodes = nodes[0].ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                XmlAttributeCollection attrs = node.Attributes;
                // For example, a ColDesc with colID "3" and ColType "QuantityOnHand" sets
                // colID_QtyOnHand to 3. A colID that does not parse as a number, and any ColType
                // not listed here, are ignored.
                if (node.Name.Equals("ColDesc"))
                {
                    stringVal = attrs.GetNamedItem("colID").Value;
                    if (int.TryParse(stringVal, out intVal))
                    {
                        if (node.HasChildNodes)
                        {
                            XmlNodeList subNodes = node.ChildNodes;
                            foreach (XmlNode subNode in subNodes)
                            {
                                if (subNode.Name.Equals("ColType"))
                                {
                                    switch (subNode.InnerText)
                                    {
                                        case "ItemDesc":
                                            colID_ItemDesc = intVal;
                                            break;
                                        case "QuantityOnHand":
                                            colID_QtyOnHand = intVal;
                                            break;
                                        case "UnitOfMeasureUnit":
                                            colID_UnitOfMeasureUnit = intVal;
                                            break;
                                        case "QuantityOnSalesOrder":
                                            colID_QtyOnSOrder = intVal;
                                            break;
                                        case "QuantityOnPendingBuild":
                                            colID_QtyForAssemblies = intVal;
                                            break;
                                        case "QuantityAvailable":
                                            colID_QtyAvailable = intVal;
                                            break;
                                        case "QuantityOnOrder":
                                            colID_QtyOnOrder = intVal;
                                            break;
                                        case "EarliestReceiptDate":
                                            colID_EarliestReceiptDate = intVal;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reading stops with whatever has been gathered unless there is exactly one ReportData
            // element with children.
            XmlNodeList rrDataNodes = rsp.GetElementsByTagName("ReportData");
            if (rrDataNodes.Count != 1) return outData;
            if (!rrDataNodes[0].HasChildNodes) return outData;
            XmlNodeList rrDetailNodes = rrDataNodes[0].ChildNodes;
            foreach (XmlNode detailNode in rrDetailNodes)
            {
                if (detailNode.Name.Equals("DataRow"))
                {
                    if (detailNode.HasChildNodes)
                    {
                        // Each DataRow with children builds one record; rows of other names are
                        // skipped.
                        ItemReportInfoStockStatus newInv = new ItemReportInfoStockStatus();
                        XmlNodeList stockNodes = detailNode.ChildNodes;
                        foreach (XmlNode colNode in stockNodes)
                        {
                            // An exception in one column, for example a missing attribute or a
                            // value that will not convert, is logged, and the rest of the row is
                            // still read.
                            try
                            {
                                XmlAttributeCollection attrs = colNode.Attributes;
                                if (colNode.Name.Equals("RowData"))
                                {
                                    // Only a RowData whose rowType is "item" supplies the name
                                    // that later keys the record.
                                    stringVal = attrs.GetNamedItem("rowType").Value;
                                    if (stringVal == "item")
                                        newInv.ItemName = attrs.GetNamedItem("value").Value;
                                }
                                else if (colNode.Name.Equals("ColData"))
                                {
                                    if (int.TryParse(attrs.GetNamedItem("colID").Value, out intVal))
                                    {
                                        // The first id that matches wins, in this order. With
                                        // colID_QtyOnHand at 3, a ColData with colID 3 converts
                                        // its value through xmlToDouble into QuantityOnHand. When
                                        // two ids are equal, as with two columns both left at 0,
                                        // the earlier branch takes the value.
                                        if (intVal == colID_ItemDesc)
                                            newInv.ItemDesc = attrs.GetNamedItem("value").Value;
                                        else if (intVal == colID_QtyOnHand)
                                            newInv.QuantityOnHand = xmlToDouble(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_QtyOnSOrder)
                                            newInv.QuantityOnSalesOrder = xmlToDouble(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_QtyForAssemblies)
                                            newInv.QuantityForAssemblies = xmlToDouble(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_QtyAvailable)
                                            newInv.QuantityAvailable = xmlToDouble(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_QtyOnOrder)
                                            newInv.QuantityOnOrder = xmlToDouble(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_EarliestReceiptDate)
                                            newInv.NextDelivery = DALROTIXConvert.ToDateTime(attrs.GetNamedItem("value").Value);
                                        else if (intVal == colID_UnitOfMeasureUnit)
                                            newInv.UnitOfMeasureUnit = attrs.GetNamedItem("value").Value;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                DALROTIXInfo.CurrentLogger.logError(ex.Message);
                            }
                        }
                        // Rows with a blank name are dropped, and for a repeated name only the
                        // first row is kept.
                        if (!DALROTIXConvert.IsBlank(newInv.ItemName) && !outData.ContainsKey(newInv.ItemName))
                            outData.Add(newInv.ItemName, newInv);
                    }
                }
            }
            return outData;

        }
    }
}
