/*
 * Represents QuickBooks inventory sites and their bins as list objects. TransferIn resets an
 * object from an XML node and copies each recognized child element into its fields. SortList
 * queries all sites and builds one object per returned node, can drop bins (sites with a parent),
 * and records the default site in the static DefaultSite. ListFind and NameList share the static
 * SiteList cache: whichever runs first fills it once with every site, bins included, and later
 * calls reuse it. Site queries need QuickBooks Enterprise at SDK level 10.0, and an empty list
 * comes back when multi-location inventory is off.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DevExpress.Data.Filtering;
using System.Collections;

namespace DALROTIX.Quick {
    public class InventorySite : BaseFileObject {
        private String _SiteDesc;
        private String _Contact;
        private String _Phone;
        private String _Fax;
        private String _Email;

        /// <summary>
        /// Process-wide cache keyed by site full name, upper-cased when KeyUpperCase is set. It
        /// stays null until ListFind or NameList first builds it, and once built it serves every
        /// later lookup without a new query.
        /// </summary>
        private static SortedList<String, InventorySite> SiteList;
        /// <summary>
        /// Set by SortList to the last kept site whose IsDefaultSite is true, and left unchanged
        /// when no kept site has the flag. With includeBin false, a bin flagged as default is
        /// skipped and never recorded here.
        /// </summary>
        public static InventorySite DefaultSite;

        // Public methods //////////////////////////////////////////////////////////
        public InventorySite (Session inSession) :base("", inSession) {
            Clear();
        }
       
        /// <summary>
        /// Private: only SortList builds sites from query result nodes this way.
        /// </summary>
        private InventorySite(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            Clear();
            TransferIn(inData);
        }
        
        public InventorySite(String inName, Session inSession): base(inName, inSession) {
            Clear();
        }
        
        public override string ClassName () {
            return "InventorySite";
        }

        // properties ///////////////////////////////////////////////////////////

        public Boolean IsDefaultSite { get; set; }

        public String SiteDesc
        {
            get { return _SiteDesc; }
            // Each text setter here passes the value through DALROTIXConvert.maxString with its
            // own limit: 100 here, 41 for Contact, 21 for Phone and Fax, 1023 for Email. Values
            // read in TransferIn go through the same setters.
            set { _SiteDesc = DALROTIXConvert.maxString(value, 100); }
        }

        public String Contact
        {
            get { return _Contact; }
            set { _Contact = DALROTIXConvert.maxString(value, 41); }
        }

        public String Phone
        {
            get { return _Phone; }
            set { _Phone = DALROTIXConvert.maxString(value, 21); }
        }

        public String Fax
        {
            get { return _Fax; }
            set { _Fax = DALROTIXConvert.maxString(value, 21); }
        }

        public String Email
        {
            get { return _Email; }
            set { _Email = DALROTIXConvert.maxString(value, 1023); }
        }
        
        public Address SiteAddress { get; set; }
        public FullNameListID ParentSite { get; set; }

        // Protected methods ///////////////////////////////////////////////////////
        protected override void Clear()
        {
            base.Clear();
            // ParentSite is replaced with an empty reference instead of being left null, because
            // SortList and NameList read ParentSite.FullName on every site to tell top-level sites
            // from bins.
            ParentSite = new FullNameListID();
        }

        #region MethodImplementations

        protected override string QueryRequest() { return "InventorySiteQueryRq"; }
        protected override string QueryResponse() { return "InventorySiteQueryRs"; }
       
        public override enObjectType ObjectType()
        {
            return enObjectType.InventorySite;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }
        
        protected override XmlNodeList Query(params Filter[] inFilter)  {
            // Passes MinLevel (10.0) so the query is made at the SDK level that sites require.
            return Query(MinLevel(), inFilter);
        }
        
        // test to see if the current version QuickBooks can access this
        public override bool PassMinLevel() { return CurrentSession.VersionTest(MinLevel()); }
        
        // inventory sites are only available to Enterprise
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Enterprise;
        }
        
        public static double MinLevel() { return 10.0; }
        
        // Import data from QuickBooks XML response
        protected override void TransferIn(XmlNode inData) {
            // Clearing first keeps fields that are absent from this node from holding values of an
            // earlier record. originalData is stored before the null checks, so even a null or
            // childless node replaces it.
            Clear();
            originalData = inData;

            if (inData == null) {
                return;
            }
            
            if (!inData.HasChildNodes) {
                return;
            }

            XmlNodeList children = inData.ChildNodes;

            foreach(XmlNode child in children)
            {
                // Each child is read in its own try, so a bad value such as an unparseable date is
                // logged and the remaining children still load. Element names are compared
                // case-sensitively, and unrecognized names are skipped.
                try
                {
                    if(child.Name.Equals("ListID"))
                    {
                        SetID(child.InnerText);
                    }
                    else if(child.Name.Equals("TimeCreated"))
                    {
                        TimeCreated = BaseFileObject.xmlToDateTime(child.InnerText);
                    }
                    else if (child.Name.Equals("TimeModified"))
                    {
                        TimeModified = BaseFileObject.xmlToDateTime(child.InnerText);
                    }
                    else if (child.Name.Equals("EditSequence"))
                    {
                        EditSequence = child.InnerText;
                    }
                    else if (child.Name.Equals("Name"))
                    {
                        SetName(child.InnerText);
                    }
                    else if (child.Name.Equals("IsActive"))
                    {
                        IsActive = BaseFileObject.xmlToBool(child.InnerText);
                    }
                    else if (child.Name.Equals("ParentSiteRef"))
                    {
                        // A ParentSiteRef marks this record as a bin under another site; its
                        // FullName is what the includeBin filters test.
                        ParentSite = new FullNameListID(child);
                    }
                    else if (child.Name.Equals("IsDefaultSite"))
                    {
                        IsDefaultSite = BaseFileObject.xmlToBool(child.InnerText);
                    }
                    else if (child.Name.Equals("SiteDesc"))
                    {
                        SiteDesc = child.InnerText;
                    }
                    else if (child.Name.Equals("Contact"))
                    {
                        Contact = child.InnerText;
                    }
                    else if (child.Name.Equals("Phone"))
                    {
                        Phone = child.InnerText;
                    }
                    else if (child.Name.Equals("Fax"))
                    {
                        Fax = child.InnerText;
                    }
                    else if (child.Name.Equals("Email"))
                    {
                        Email = child.InnerText;
                    }
                    else if (child.Name.Equals("SiteAddress"))
                    {
                        SiteAddress = new Address (child);
                    }
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError (ex.Message);
                }
            }            
        }
        #endregion
        
        // Builds a sorted list of sites, optionally including bins

        protected SortedList<String, InventorySite> SortList(Boolean includeBin, params Filter[] qryFilter) {
        
            SortedList<string, InventorySite> startingList = new SortedList<string, InventorySite>();

            // Reads the active session's preferences, not this object's session. With
            // multi-location inventory off, the empty list is returned without querying, so
            // ListFind finds nothing and NameList lists no names.
            if (!Session.ActiveSession.Preferences.IsMultiLocationInventoryEnabled)
            {
                return startingList;
            }
            try {
                XmlNodeList itemNodes = Query(qryFilter);
                // Query doesn't return empty, so if this doesn't exist, the error reporting
                // must've happened in query already
                if (itemNodes != null) {
                    for (int loop = 0; loop < itemNodes.Count; loop++)
                    {
                        try {
                            InventorySite t1 = new InventorySite(itemNodes[loop], localSession);
                            
                            // With includeBin false, only sites whose parent full name is blank
                            // are kept: a site "Warehouse" is kept, and a bin under it is skipped.
                            if (includeBin || DALROTIXConvert.IsBlank(t1.ParentSite.FullName))
                            {
                                String siteName;
                                // Keys are upper-cased when KeyUpperCase is set, which is why
                                // ListFind retries with an upper-cased name.
                                if (KeyUpperCase)
                                {
                                    siteName = t1.FullName.ToUpper();
                                }
                                else
                                {
                                    siteName = t1.FullName;
                                }

                                // SortedList.Add throws on a key it already holds, including names
                                // that only match after upper-casing, such as "Main" and "MAIN".
                                // The inner catch logs it and skips that site, so the first site
                                // with a given key wins.
                                startingList.Add(siteName, t1);

                                if (t1.IsDefaultSite)
                                {
                                    // Reached only after Add succeeded, so a default site that
                                    // failed to be added is not recorded.
                                    InventorySite.DefaultSite = t1;
                                }
                            }

                        } catch (Exception inner_ex) {
                            DALROTIXInfo.CurrentLogger.logError (inner_ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Failures outside the per-site loop, such as the query itself, are rethrown
                // wrapped with code 0.
                throw new DALROTIXException(this, 0, "Cannot create a sorted list of inventory sites: " + ex.Message, ex);
            }
            
            return startingList;
        }

        public static InventorySite ListFind(String fullName)
        {
            // The first call fills the shared cache with every site including bins; later calls
            // reuse it.
            if (SiteList == null)
            {
                InventorySite cust = new InventorySite(Session.ActiveSession);
                SiteList = cust.SortList(true);
            }

            InventorySite output;
            // Tries the name as given, then upper-cased. With an upper-cased cache, "Main" misses
            // and then "MAIN" matches. When neither key exists the result is null.
            if (SiteList.TryGetValue(fullName, out output))
            {
                return output;
            }
            else if (SiteList.TryGetValue(fullName.ToUpper(), out output))
            {
                return output;
            }
            else
            {
                return null;
            }
        }

        public static String[] NameList(Boolean includeBin)
        {
            ArrayList outputList = new ArrayList();
            try
            {
                if (SiteList == null)
                {
                    InventorySite cust = new InventorySite(Session.ActiveSession);
                    // The cache is always built with bins; with includeBin false only top-level
                    // sites are listed from it.
                    SiteList = cust.SortList(true);
                }

                foreach (KeyValuePair<String, InventorySite> entry in SiteList)
                {
                    // Applies the same top-level filter as SortList to the cached list, so one
                    // cache serves both includeBin values.
                    if (includeBin || DALROTIXConvert.IsBlank(entry.Value.ParentSite.FullName))
                    {
                        outputList.Add(entry.Key);
                    }
                }
            }
            catch
            {
                // Any failure, including one thrown by SortList while building the cache, yields
                // an array ending in one empty string instead of an exception. Names already
                // collected stay in front of it.
                outputList.Add("");
            }
            return (String[])outputList.ToArray(typeof(String));
        }
    }
}
