/*
 * Represents an assembly-build transaction: it loads builds from query responses and submits new
 * builds through the session. TransferIn turns a returned XML record into fields and component
 * lines, and List runs a query and wraps each result node. Build assembles a BuildAssemblyAdd
 * request from the current fields, sends it, and reloads itself from the returned record. When
 * UpdateValues is set, Build then reads the assembly's new average cost and quantity from an
 * inventory valuation report. The first Build overload fills the fields from an Assembly and
 * copies those valuation figures back onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DALROTIX.Quick
{
    public class BuildAssembly : BaseFileObject
    {
        /// <summary>
        /// Backing quantity; the property setter rounds it, but TransferIn writes the response
        /// value straight here.
        /// </summary>
        private double fldQuantityToBuild;
        private FullNameListID _Site = null;
        private string _SerialNumber;
        private string _LotNumber;
        private List<BuildAssemblyDetail> fldComponents = new List<BuildAssemblyDetail>();

        public BuildAssembly(Session inSession) : base("", inSession)
        {
            Clear();
        }

        private BuildAssembly(XmlNode inData, Session inSession) : base("", inSession)
        {
            Clear();
            TransferIn(inData);
        }

        public override String ClassName()
        {
            return "AssemblyBuild";
        }

        public List<BuildAssemblyDetail> Components { get { return fldComponents; } }

        /// <summary>
        /// Must be set, directly or through SetUpdateValues, before Build for the valuation report
        /// to run after a successful build.
        /// </summary>
        public bool UpdateValues { get; set; }
        /// <summary>
        /// Stays at default(DateTime) unless SetUpdateValues is called, and Build then leaves the
        /// report's valuation date unset.
        /// </summary>
        public DateTime UpdateDate { get; private set; }
        /// <summary>
        /// True only when the post-build valuation found the assembly; NewAverageCost and
        /// NewQuantityOnHand are meaningful only then.
        /// </summary>
        public bool BuildUpdatedValues { get; private set; }
        public double NewAverageCost { get; private set; }
        public double NewQuantityOnHand { get; private set; }

        public FullNameListID AssemblyToBuild { get; set; }
        public DateTime TxnDate { get; set; }
        public String Memo { get; set; }
        public bool IsPending { get; set; }

        public double QuantityToBuild
        {
            get { return fldQuantityToBuild; }

            set
            {
                // Every assignment through the property goes through CCRQConvert.QuantityRound
                // before it is stored.
                fldQuantityToBuild = CCRQConvert.QuantityRound(value);
            }
        }

        public double QuantityCanBuild { get; private set; }
        public double QuantityOnHand { get; private set; }
        public double QuantityOnSalesOrder { get; private set; }

        public int TxnNumber { get; private set; }

        public string Site
        {
            get
            {
                // Returns "" when no site has been set or loaded.
                if (_Site == null)
                    return "";
                else
                    return _Site.FullName;
            }
            set
            {
                // Replaces any loaded site reference with one carrying only a FullName, passed
                // through DALROTIXConvert.maxString with a limit of 31.
                _Site = new FullNameListID();
                _Site.FullName = DALROTIXConvert.maxString(value, 31);
            }
        }

        public string SerialNumber
        {
            get { return _SerialNumber; }
            // Passed through DALROTIXConvert.maxString with a limit of 4095, as LotNumber is with
            // 40.
            set { _SerialNumber = DALROTIXConvert.maxString(value, 4095); }
        }

        public string LotNumber
        {
            get { return _LotNumber; }
            set { _LotNumber = DALROTIXConvert.maxString(value, 40); }
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        /// <summary>
        /// Resets the header fields and component lines for a fresh build or a reload, with TxnDate
        /// defaulting to the current local time; SerialNumber, LotNumber, UpdateValues and the
        /// valuation results are not reset here.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            fldComponents.Clear();
            TxnDate = DateTime.Now;
            TxnNumber = 0;
            AssemblyToBuild = null;
            Memo = "";
            IsPending = false;
            fldQuantityToBuild = 0;
            QuantityCanBuild = 0;
            QuantityOnHand = 0;
            QuantityOnSalesOrder = 0;
            _Site = null;
        }

        protected override String QueryRequest()
        {
            return "BuildAssemblyQueryRq";
        }

        protected override String QueryResponse()
        {
            return "BuildAssemblyQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.BuildAssembly;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        protected override void TransferIn(XmlNode inData)
        {
            // Clearing first means a reload, such as the one after Build, replaces earlier values
            // rather than merging with them; a null or childless node leaves the object cleared
            // with originalData set to that node.
            Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;

            XmlNodeList list = inData.ChildNodes;
            foreach (XmlNode child in list)
            {
                // Each child is parsed in its own try, so one bad value is logged and the
                // remaining children still load.
                try
                {
                    if (child.Name.Equals("TxnID"))
                        SetID(child.InnerText);
                    else if (child.Name.Equals("TimeCreated"))
                        TimeCreated = xmlToDateTime(child.InnerText);
                    else if (child.Name.Equals("TimeModified"))
                        TimeModified = xmlToDateTime(child.InnerText);
                    else if (child.Name.Equals("EditSequence"))
                        EditSequence = child.InnerText;
                    else if (child.Name.Equals("TxnNumber"))
                        TxnNumber = xmlToInt(child.InnerText);
                    else if (child.Name.Equals("ItemInventoryAssemblyRef"))
                        AssemblyToBuild = new FullNameListID(child);
                    else if (child.Name.Equals("InventorySiteRef"))
                        _Site = new FullNameListID(child);
                    else if (child.Name.Equals("SerialNumber"))
                        SerialNumber = child.InnerText;
                    else if (child.Name.Equals("LotNumber"))
                        LotNumber = child.InnerText;
                    else if (child.Name.Equals("TxnDate"))
                        TxnDate = xmlToDateTime(child.InnerText);
                    else if (child.Name.Equals("RefNumber"))
                        SetName(child.InnerText);
                    else if (child.Name.Equals("Memo"))
                        Memo = child.InnerText;
                    else if (child.Name.Equals("IsPending"))
                        IsPending = xmlToBool(child.InnerText);
                    else if (child.Name.Equals("QuantityToBuild"))
                        fldQuantityToBuild = xmlToDouble(child.InnerText);
                    else if (child.Name.Equals("QuantityCanBuild"))
                        QuantityCanBuild = xmlToDouble(child.InnerText);
                    else if (child.Name.Equals("QuantityOnHand"))
                        QuantityOnHand = xmlToDouble(child.InnerText);
                    else if (child.Name.Equals("QuantityOnSalesOrder"))
                        QuantityOnSalesOrder = xmlToDouble(child.InnerText);
                    else if (child.Name.Equals("ComponentItemLineRet"))
                    {
                        // Component lines without an ItemRef are not initialized and are dropped.
                        BuildAssemblyDetail detail = new BuildAssemblyDetail(child, localSession);
                        if (detail.IsInitialized)
                            fldComponents.Add(detail);
                    }
                    else if (child.Name.Equals("DataExtRet"))
                    {
                        // The extension is tied to the ID set so far, which comes from a TxnID
                        // child seen earlier in the node.
                        DataExtTransaction de = new DataExtTransaction(child, this.ObjectType(), this.ID, "");
                        dataExtensions.Add(de);
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // Passes MinLevel, 5, as the version the query requires.
            return Query(MinLevel(), inFilter);
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 5d;
        }

        public void SetUpdateValues(DateTime setDate)
        {
            UpdateValues = true;
            UpdateDate = setDate;
        }

        public bool Build(Assembly assyToBuild, double quantityToBuild, DateTime buildDate, bool AllowPending,
          String siteToUse, String LotSerialToUse, out String message, out String transnumber)
        {
            // Fills the build fields from the assembly and the arguments, then delegates to the
            // other overload.
            AssemblyToBuild = assyToBuild.BaseID;
            QuantityToBuild = quantityToBuild;
            TxnDate = buildDate;
            Site = siteToUse;
            // When the active session tracks lot numbers the value goes to LotNumber; otherwise it
            // goes to SerialNumber only if serial numbers are tracked, and with neither it is
            // ignored.
            if (Session.ActiveSession.Preferences.IsTrackingLotNumber)
                LotNumber = LotSerialToUse;
            else if (Session.ActiveSession.Preferences.IsTrackingSerialNumber)
                SerialNumber = LotSerialToUse;
            bool status = Build(AllowPending, out message, out transnumber);
            // New cost and quantity are copied onto the Assembly only when UpdateValues was set
            // and the valuation report returned this assembly.
            if (BuildUpdatedValues)
            {
                assyToBuild.AverageCost = NewAverageCost;
                assyToBuild.QuantityOnHand = NewQuantityOnHand;
            }
            return status;
        }

        public bool Build(bool AllowPending, out String message, out String transnumber)
        {
            // Outputs and the valuation flag are reset first, so a failed call never reports
            // values from an earlier build.
            BuildUpdatedValues = false;
            message = "";
            transnumber = "";
            // Below version 5 the build is refused with a message rather than an exception.
            if (!CurrentSession.VersionTest(5d))
            {
                message = "This feature not available";
                DALROTIXInfo.CurrentLogger.logInfo(message);
                return false;
            }

            XmlDocument requestXmlDoc;
            XmlElement YourParent;
            XmlDocument responseXmlDoc;
            XmlNodeList Txnlist;
            try
            {
                requestXmlDoc = localSession.MakeRequest("BuildAssemblyAddRq",
                  "BuildAssemblyAdd", out YourParent);
                Session.AppendRequest(requestXmlDoc, YourParent,
                  "ItemInventoryAssemblyRef", AssemblyToBuild);
                // The site is sent only when one was set, the session supports version 10 or
                // later, and multi-location inventory is enabled.
                if ((_Site != null) && (localSession.SupportedVersionNo >= 10d)
                    && localSession.Preferences.IsMultiLocationInventoryEnabled)
                    Session.AppendRequest(requestXmlDoc, YourParent, "InventorySiteRef", _Site);
                if (localSession.SupportedVersionNo >= 11d)
                {
                    // From version 11, a non-blank serial number with serial tracking takes
                    // precedence; the lot number is sent only when no serial number was sent and
                    // lot tracking is on.
                    if ((!DALROTIXConvert.IsBlank(SerialNumber)) && localSession.Preferences.IsTrackingSerialNumber)
                        localSession.AppendRequest(requestXmlDoc, YourParent, "SerialNumber", SerialNumber);
                    else
                        if ((!DALROTIXConvert.IsBlank(LotNumber)) && localSession.Preferences.IsTrackingLotNumber)
                            localSession.AppendRequest(requestXmlDoc, YourParent, "LotNumber", LotNumber);
                }
                Session.AppendRequest(requestXmlDoc, YourParent, "TxnDate", TxnDate);
                // Memo is sent only when it is non-empty.
                if (Memo.Length > 0)
                    localSession.AppendRequest(requestXmlDoc, YourParent, "Memo", Memo);
                Session.AppendRequest(requestXmlDoc, YourParent, "QuantityToBuild", fldQuantityToBuild);
                // Pending marking is requested only when the caller allows it and the session
                // passes version 7.
                if (AllowPending && CurrentSession.VersionTest(7d))
                    Session.AppendRequest(requestXmlDoc, YourParent, "MarkPendingIfRequired", true);

                // A false result from Response ends the call with false and the message Response
                // filled in.
                if (!localSession.Response(requestXmlDoc, "BuildAssemblyAddRs", FullName,
                  5d, out responseXmlDoc, out Txnlist,
                  out message))
                    return false;
            }
            catch (DALROTIXException e)
            {
                // Status 3370, and status 3140 carrying the non-inventory site message, come back
                // as false with a readable message; any other DALROTIXException is rethrown
                // wrapped as BuildError.
                if (e.StatusCode == 3370)
                {
                    message = "Insufficient parts on hand to build this assembly";
                    DALROTIXInfo.CurrentLogger.logError(String.Format("{0} : {1}",
                      message, BaseID));
                    return false;
                }
                else if ((e.StatusCode == 3140) && e.Message.Contains("Site cannot be set on a non-inventory lineitem"))
                {
                    message = "QuickBooks does not allow you to issue a Build if the BOM has components other " +
                      "than assemblies or inventory parts. This is a bug in QuickBooks that we " +
                      "have asked them to fix";
                    DALROTIXInfo.CurrentLogger.logError(String.Format("{0} : {1}",
                      message, BaseID));
                    return false;
                }
                String inMsg = String.Format("Build error: {0}, {1}", FullName,
                  e.Message);
                throw new DALROTIXException(this, enDALROTIXError.BuildError, inMsg, e);
            }
            catch (Exception e)
            {
                // Any other failure while building or sending the request is wrapped as
                // BuildUnexpectedError.
                String inMsg = String.Format("Build error: {0}, {1}", FullName,
                  e.Message);
                throw new DALROTIXException(this, enDALROTIXError.BuildUnexpectedError, inMsg, e);
            }

            try
            {
                // Only the first returned node is read, and only if it is a BuildAssemblyRet;
                // extra nodes are only logged, and otherwise message and transnumber stay empty.
                if (Txnlist.Count > 0)
                {
                    if (Txnlist.Item(0).Name.Equals("BuildAssemblyRet"))
                    {
                        XmlNode inner = Txnlist.Item(0);
                        if (Txnlist.Count > 1)
                        {
                            DALROTIXInfo.CurrentLogger.logInfo("More than 1 child node");
                        }
                        // Reloading from the response replaces the local fields with the stored
                        // transaction, so ID then holds the TxnID returned as transnumber.
                        TransferIn(inner);
                        message = FullName;
                        transnumber = ID;
                    }
                }
            }
            catch (Exception ic)
            {
                throw new DALROTIXException(this, enDALROTIXError.BuildResponseError, String.Format("Build error: {0}", FullName), ic);
            }
            // Set once the add has been accepted, whether or not the valuation below succeeds.
            currentStatus = enUpdateStatus.Added;
            if (UpdateValues)
            {
                try
                {
                    QBReportInventoryValuation report = new QBReportInventoryValuation(localSession);
                    // An unset UpdateDate equals new DateTime(0L), so in that case the report
                    // keeps its default date.
                    if (UpdateDate != new DateTime(0L))
                    {
                        report.SetValuationDate(UpdateDate);
                    }
                    Filter filter = new Filter(enFilterType.ReportItemFilterFullName, AssemblyToBuild.FullName);
                    report.AddFilter(filter);
                    SortedList<String, ItemReportInfoValuation> inList = report.GetData();
                    if (inList.Count > 0)
                    {
                        // The report is keyed by full name; if it has rows but none for this
                        // assembly, the lookup throws and the exception is only logged, leaving
                        // BuildUpdatedValues false.
                        NewAverageCost = inList[AssemblyToBuild.FullName].AverageCost;
                        NewQuantityOnHand = inList[AssemblyToBuild.FullName].QuantityOnHand;
                        BuildUpdatedValues = true;
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
            // Valuation failures never change the result once the build has been added.
            return true;
        }
        public static bool CanBuild(Session inSession)
        {
            // Uses the same version 5 gate as Build.
            return inSession.VersionTest(5d);
        }

        public BuildAssembly[] List(params Filter[] qryFilter)
        {
            try
            {
                BuildAssembly[] rc;
                // A null query result gives null rather than an empty array; each node is loaded
                // through the private constructor, and a failure on one node is logged and the
                // loop continues.
                XmlNodeList listList = Query(qryFilter);
                if (listList != null)
                {
                    rc = new BuildAssembly[listList.Count];
                    for (int inx = 0; inx < listList.Count; inx++)
                    {
                        try
                        {
                            rc[inx] = new BuildAssembly(listList[inx], localSession);
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                    return rc;
                }
                return null;
            }
            catch (Exception e)
            {
                // Failures outside the per-record loop, such as in the query itself, are wrapped
                // as CannotCreateList.
                throw new DALROTIXException(enDALROTIXError.CannotCreateList,
                  "Cannot create a list of BuildAssembly records", e);
            }
        }
    }
}
