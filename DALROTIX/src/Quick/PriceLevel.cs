/*
 * Represents a price level: either a fixed percentage applied to every price, or a per-item table
 * of custom prices or percentages held in detailList. TransferIn fills the level and its
 * PriceLevelDetail entries from a returned record. List, SortList and DataList run Query and build
 * one PriceLevel per returned node; Query yields null when the active session's preferences do not
 * use price levels. Price applies the level to a base rate. Update sends a modify request built
 * from the same fields, then copies the server's ID, times and EditSequence back.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace DALROTIX.Quick {
    public class PriceLevel : BaseFileObject {
        public override bool PassMinLevel() {
            return CurrentSession.VersionTest(MinLevel());
        }
        /// <summary>
        /// 4.0 is the threshold used by PassMinLevel, Query, NameList and the response check in
        /// AddOrUpdate.
        /// </summary>
        public static double MinLevel() {
            return 04.0;
        }

        protected override void UpdateCustomFieldDefinitions() {
        }
        
        /// <summary>
        /// Holds the raw PriceLevelType text; IsFixedPercentage compares it with
        /// Strings.FixedPercentage, and any other value is treated as per-item.
        /// </summary>
        private string fldPriceLevelType = "FixedPercentage";
        private double fldPercentage;
        /// <summary>
        /// Per-item entries keyed by item FullName, upper-cased when KeyUpperCase is set.
        /// </summary>
        private SortedList<string, PriceLevelDetail> detailList;

        public PriceLevel(Session inSession) : base("", inSession) {
            Clear();
        }
        private PriceLevel(XmlNode inData, Session inSession) : base("", inSession) {
            Clear();
            TransferIn(inData);
        }

        public SortedList<string, PriceLevelDetail> DetailList {
            get { return detailList; }
        }

        public bool IsFixedPercentage {
            get {
                if (fldPriceLevelType == Strings.FixedPercentage) {
                    return true;
                }

                return false;
            }
        }

        public double Percentage {
            get { return fldPercentage; }
            set { fldPercentage = value; }
        }

        public override string ClassName() {
            return "PriceLevel";
        }

        /// <summary>
        /// Only the detail list is reset here; the type text and the percentage keep their current
        /// values.
        /// </summary>
        protected override void Clear() {
            base.Clear();
            detailList = new SortedList<string, PriceLevelDetail>();
        }
        protected override string QueryRequest() {
            return Strings.PriceLevelQueryRq;
        }
        protected override string QueryResponse() {
            return Strings.PriceLevelQueryRs;
        }

        public override enObjectType ObjectType() {
            return enObjectType.PriceLevel;
        }
        protected override enObjectClass ObjectClass() {
            return enObjectClass.List;
        }

        /// <summary>
        /// Reads one price level record. Header fields go to the base properties, the type and
        /// fixed percentage go to local fields, and each per-item element becomes a
        /// PriceLevelDetail. A child that throws is logged, and the remaining children are still
        /// read.
        /// </summary>
        protected override void TransferIn(XmlNode inData) {
            Clear();
            originalData = inData;
            if (inData == null) {
                return;
            }

            if (!inData.HasChildNodes) {
                return;
            }
            XmlNodeList fldNodes = inData.ChildNodes;
            foreach (XmlNode xnodeRet in fldNodes) {
                try {
                    if (xnodeRet.Name.Equals(Strings.Name)) {
                        SetName(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.ListID)) {
                        SetID(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.TimeCreated)) {
                        TimeCreated = xmlToDateTime(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.TimeModified)) {
                        TimeModified = xmlToDateTime(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.EditSequence)) {
                        EditSequence = xnodeRet.InnerText;
                    } else if (xnodeRet.Name.Equals(Strings.IsActive)) {
                        IsActive = xmlToBool(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.PriceLevelType)) {
                        fldPriceLevelType = xnodeRet.InnerText;
                    } else if (xnodeRet.Name.Equals(Strings.PriceLevelFixedPercentage)) {
                        fldPercentage = xmlToDouble(xnodeRet.InnerText);
                    } else if (xnodeRet.Name.Equals(Strings.PriceLevelPerItemRet)) {
                        // An empty per-item element is skipped without creating an entry.
                        if (!xnodeRet.HasChildNodes) {
                            continue;
                        }
                        PriceLevelDetail item = new PriceLevelDetail();
                        foreach(XmlNode ipNode in xnodeRet){
                            if (ipNode.Name.Equals(Strings.ItemRef)) {
                                if (ipNode.HasChildNodes) {
                                    foreach (XmlNode topNode in ipNode) {
                                        if (topNode.Name.Equals(Strings.ListID)) {
                                            item.ListID = topNode.InnerText;
                                        } else if (topNode.Name.Equals(Strings.FullName)) {
                                            item.FullName = topNode.InnerText;
                                        }
                                    }
                                }
                            } else if (ipNode.Name.Equals(Strings.CustomPrice)) {
                                // CustomPrice and CustomPricePercent share one value, and
                                // IsPercentage tells them apart; if both appear, the later element
                                // wins.
                                item.CustomPrice=(xmlToDouble(ipNode.InnerText));
                                item.IsPercentage = false;
                            } else if (ipNode.Name.Equals(Strings.CustomPricePercent)) {
                                item.CustomPrice = (xmlToDouble(ipNode.InnerText));
                                item.IsPercentage = true;
                            }
                        }
                        // A second entry for the same item is not added, so the first one read is
                        // kept.
                        if (!detailList.ContainsKey(item.FullName)) {
                            string key;
                            if (KeyUpperCase) {
                                key = item.FullName.ToUpper();
                            } else {
                                key = item.FullName;
                            }
                            detailList.Add(key, item);
                        }
                    }
                } catch (Exception e) {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
        }


        protected override XmlNodeList Query(params Filter[] inFilter) {
            // Returns null without querying when the active session's preferences do not use price
            // levels; callers treat that like an empty result.
            if (!Session.ActiveSession.Preferences.IsUsingPriceLevels) {
                return null;
            }
            return Query(MinLevel(), inFilter);
        }

        public override enQBProduct QBProductRequired() {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Returns true with the adjusted rate in newRate, or false with newRate left at inRate. A
        /// fixed-percentage level raises or lowers every rate: inRate 20 with Percentage -10 gives
        /// 20 + 20 * -0.1 = 18.00, rounded to two places. A per-item level needs inItem.
        /// </summary>
        public bool Price(double inRate, string inItem, out double newRate) {
            newRate = inRate;
            try {
                double newCalc;
                if (IsFixedPercentage) {
                    newCalc=inRate + inRate * (fldPercentage / 100.0);
                    newRate = Math.Round(newCalc, 2);
                    return true;
                }
                if (inItem == null) {
                    return false;
                }
                // The match is on each entry's FullName rather than the list key, so it is
                // case-sensitive even when keys are upper-cased. A percentage entry of 12.5 on
                // inRate 40 gives 40 + 5 = 45. A non-percentage entry replaces the rate with its
                // CustomPrice, unrounded.
                foreach (KeyValuePair<string, PriceLevelDetail> item in detailList) {
                    PriceLevelDetail rec = item.Value;
                    if (rec.FullName == inItem) {
                        if (rec.IsPercentage) {
                            newRate = Math.Round(inRate + inRate * (rec.CustomPrice / 100.0), 2);
                        } else {
                            newRate = rec.CustomPrice;
                        }
                        return true;
                    }
                }
            } catch (Exception e) {
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns null when the session is below MinLevel or Query yields null. Otherwise it
        /// returns an array with one slot per returned node; a node whose construction throws
        /// leaves its slot null.
        /// </summary>
        public PriceLevel[] List(params Filter[] inFilter) {
            if (!PassMinLevel()) {
                return null;
            }
            PriceLevel[] list;
            try {
                XmlNodeList data = Query(inFilter);
                if (data != null) {
                    list = new PriceLevel[data.Count];
                    for (int loop = 0; loop < data.Count; loop++) {
                        try {
                            list[loop] = new PriceLevel(data[loop], localSession);
                        } catch {
                        }
                    }
                    return list;
                }
                return null;
            } catch (Exception e) {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw new DALROTIXException(this,3080,"Cannot create a list of PriceLevel records",e);
            }
        }

        /// <summary>
        /// Keys follow KeyUpperCase, like detailList keys; a node that fails to parse or repeats an
        /// existing key is logged and skipped.
        /// </summary>
        public SortedList<string, PriceLevel> SortList(params Filter[] qryFilter) {
            SortedList<string, PriceLevel> list = new SortedList<string, PriceLevel>();
            try {
                XmlNodeList fldNodes = Query(qryFilter);
                if (fldNodes != null) {
                    for (int loop = 0; loop < fldNodes.Count; loop++) {
                        try {
                            PriceLevel item = new PriceLevel(fldNodes[loop], localSession);
                            string key;
                            if (KeyUpperCase) {
                                key = item.FullName.ToUpper();
                            } else {
                                key = item.FullName;
                            }
                            list.Add(key, item);
                        } catch (Exception e) {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
            } catch (Exception ce) {
                throw new DALROTIXException(this, 0, String.Format("Cannot create a sorted list of pricelevels: {0}", ce.Message), ce);
            }
            return list;
        }

        /// <summary>
        /// Tries the name as given and then upper-cased, so it finds entries in lists built with
        /// either KeyUpperCase setting; for example, Retail is found under RETAIL.
        /// </summary>
        public static PriceLevel ListFind(string fullLevelName, SortedList<string, PriceLevel> list) {
            PriceLevel item;
            if (list.TryGetValue(fullLevelName, out item)) {
                return item;
            }
            if (list.TryGetValue(fullLevelName.ToUpper(), out item)) {
                return item;
            }
            return null;
        }

        public bool Update(out string message) {
            return AddOrUpdate(false, out message);
        }

        /// <summary>
        /// Private, and reached here only through Update. It builds the request and sends it
        /// through localSession.Response with MinLevel. Only after success does it remove deleted
        /// entries and copy server values back.
        /// </summary>
        private bool AddOrUpdate(bool addIt, out string message) {
            string reqName;
            string elmntGroupAdd;
            string respName;
            string respRet;
            if (addIt) {
                reqName = Strings.PriceLevelAddRq;
                elmntGroupAdd = Strings.PriceLevelAdd;
                respName = Strings.PriceLevelAddRs;
                respRet = Strings.PriceLevelRet;
            } else {
                reqName = Strings.PriceLevelModRq;
                elmntGroupAdd = Strings.PriceLevelMod;
                respName = Strings.PriceLevelModRs;
                respRet = Strings.PriceLevelRet;
            }
            XmlDocument xmldocResponse;
            XmlNodeList xregistryNodes;
            List<string> removes = new List<string>();
            try {
                XmlDocument xmldoc;
                XmlElement xelmElement;
                xmldoc = localSession.MakeRequest(reqName, elmntGroupAdd, out xelmElement);
                if (addIt) {
                    // Blanks are disallowed while an add request is built; the finally block turns
                    // them back on however the method exits.
                    localSession.AllowBlanks = false;
                } else {
                    localSession.AppendRequest(xmldoc, xelmElement, Strings.ListID, ID);
                    // A modify needs the EditSequence from the last read or update; without it the
                    // method returns false before anything is sent.
                    if (EditSequence == null) {
                        message = "Cannot update: EditSequence is blank for " + FullName;
                        return false;
                    }
                    localSession.AppendRequest(xmldoc, xelmElement, Strings.EditSequence, EditSequence);
                }
                localSession.AppendRequest(xmldoc, xelmElement, Strings.Name, FullName);
                Session.AppendRequest(xmldoc, xelmElement, Strings.IsActive, IsActive);
                // A fixed level sends only its percentage; per-item entries are sent only for a
                // per-item level.
                if (IsFixedPercentage) {
                    Session.AppendRequest(xmldoc, xelmElement, Strings.PriceLevelFixedPercentage, fldPercentage);
                } else {
                    foreach (KeyValuePair<string, PriceLevelDetail> item in detailList) {
                        PriceLevelDetail detail = item.Value;
                        XmlElement levelElement = xmldoc.CreateElement(Strings.PriceLevelPerItem);
                        xelmElement.AppendChild(levelElement);
                        Session.AppendRequest(xmldoc, levelElement, Strings.ItemRef, detail.ItemRef);
                        // An entry marked ToDelete is sent with an empty price element of its own
                        // kind, and its key is queued for removal.
                        if (detail.ToDelete) {
                            if (detail.IsPercentage) {
                                localSession.AppendRequest(xmldoc, levelElement, Strings.CustomPricePercent, "");
                            } else {
                                localSession.AppendRequest(xmldoc, levelElement, Strings.CustomPrice, "");
                            }
                            removes.Add(item.Key);
                        } else if (detail.IsPercentage) {
                            localSession.AppendRequest(xmldoc, levelElement, Strings.CustomPricePercent, CCRQConvert.Price(detail.CustomPrice));
                        } else {
                            localSession.AppendRequest(xmldoc, levelElement, Strings.CustomPrice, CCRQConvert.Price(detail.CustomPrice));
                        }
                    }
                }
                // If the request is rejected, the method returns false with the response message
                // and leaves the detail list untouched.
                if (!localSession.Response(xmldoc, respName, FullName, MinLevel(), out xmldocResponse, out xregistryNodes, out message)) {
                    return false;
                }
                // Removal happens only once the request was accepted, and after the loop because
                // the SortedList cannot change while it is enumerated.
                foreach (string key in removes) {
                    detailList.Remove(key);
                }
            } catch (Exception e) {
                string msg2 = String.Format("Cannot add/update PriceLevel: {0}, {1}", FullName, e.Message);
                throw new DALROTIXException(this, 0, msg2, e);
            } finally {
                localSession.AllowBlanks = true;
            }
            try {
                // Copies ListID, times and EditSequence from the first returned record when it is
                // a PriceLevelRet, so a following Update sends the new EditSequence.
                if (xregistryNodes.Count > 0) {
                    if (xregistryNodes.Item(0).Name.Equals(respRet)) {
                        XmlNodeList recList = xregistryNodes.Item(0).ChildNodes;
                        foreach (XmlNode item in recList) {
                            if (item.Name.Equals(Strings.ListID)) {
                                SetID(item.InnerText);
                            } else if (item.Name.Equals(Strings.TimeCreated)) {
                                TimeCreated = xmlToDateTime(item.InnerText);
                            } else if (item.Name.Equals(Strings.TimeModified)) {
                                TimeModified = xmlToDateTime(item.InnerText);
                            } else if (item.Name.Equals(Strings.EditSequence)) {
                                EditSequence = item.InnerText;
                            }
                        }
                    }
                }
            } catch (Exception e3) {
                string emsg = "Cannot add/update PriceLevel " + FullName;
                DALROTIXInfo.CurrentLogger.logCritical(String.Format("{0} : {1}",emsg,  e3.Message));
                throw new DALROTIXException(this, 2003, emsg,  e3);
            }
            // On success, message carries the level name and the status records whether the level
            // was added or changed.
            message = FullName;
            if (addIt) {
                currentStatus = enUpdateStatus.Added;
            } else {
                currentStatus = enUpdateStatus.Changed;
            }
            return true;
        }
        public string[] NameList(params Filter[] inFilter) {
            // Returns null when the session's supported version is below MinLevel; otherwise names
            // are read from each record's Name element.
            if (CurrentSession.SupportedVersionNo < MinLevel()) {
                return null;
            }
            return NameListQuery(Strings.Name, null, inFilter);
        }

        /// <summary>
        /// Builds a dataset with one PriceLevel row per level matching typeSelected. For per-item
        /// levels it also adds one PriceLevelDetail row per entry, linked by Name. Fixed levels get
        /// the type text Fixed % and their percentage. Detail rows keep CustomPrice without the
        /// percentage flag. A failing record is logged and skipped.
        /// </summary>
        public dtaPriceLevel DataList(enPriceLevelType typeSelected) {
            dtaPriceLevel dtaSet = new dtaPriceLevel();
            try {
                XmlNodeList fldNodes = Query();
                if (fldNodes != null) {
                    for (int loop = 0; loop < fldNodes.Count; loop++) {
                        try {
                            PriceLevel item = new PriceLevel(fldNodes[loop], localSession);
                            if (typeSelected == enPriceLevelType.All ||
                                (typeSelected == enPriceLevelType.Fixed && item.IsFixedPercentage)||
                                (typeSelected== enPriceLevelType.PerItem && (!item.IsFixedPercentage))){
                                dtaPriceLevel.PriceLevelRow dsItem = dtaSet.PriceLevel.NewPriceLevelRow();
                                dsItem.Name = item.FullName;
                                if (item.IsFixedPercentage) {
                                    dsItem.Type = "Fixed %";
                                    dsItem.Percentage = item.Percentage;
                                } else {
                                    dsItem.Type = "Per Item";
                                }
                                dtaSet.PriceLevel.AddPriceLevelRow(dsItem);
                                if (!item.IsFixedPercentage) {
                                    foreach(KeyValuePair<string, PriceLevelDetail> detail in item.DetailList){
                                        PriceLevelDetail plDetail = detail.Value;
                                        dtaPriceLevel.PriceLevelDetailRow dsDetail = dtaSet.PriceLevelDetail.NewPriceLevelDetailRow();
                                        dsDetail.Name = dsItem.Name;
                                        dsDetail.Item = plDetail.ItemRef.FullName;
                                        dsDetail.CustomPrice = plDetail.CustomPrice;
                                        dtaSet.PriceLevelDetail.AddPriceLevelDetailRow(dsDetail);
                                    }
                                }
                            }
                        } catch (Exception e) {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
            } catch (Exception e2) {
                throw new DALROTIXException(this, 0, "Cannot create a data list of pricelevels: " + e2.Message, e2);
            }
            return dtaSet;
        }
    }

    /// <summary>
    /// One entry of a per-item price level: an item reference, a price or percentage, and a flag
    /// asking AddOrUpdate to clear the entry on the server.
    /// </summary>
    public class PriceLevelDetail {
        private bool _delete;
        private double customPrice;
        private bool _isPercentage;
        private FullNameListID _itemRef = new FullNameListID();

        public PriceLevelDetail() {

        }

        public bool ToDelete {
            get { return _delete; }
            set { _delete = value; }
        }

        /// <summary>
        /// The setter builds a new reference from the name alone, so a ListID assigned before it is
        /// not carried over; assign FullName first.
        /// </summary>
        public string FullName {
            get { return _itemRef.FullName; }
            set { _itemRef=new FullNameListID(value); }
        }

        public string ListID {
            get { return _itemRef.ListID; }
            // Changes the ListID on the existing reference and leaves its FullName in place.
            set { _itemRef.ListID = value; }
        }

        public FullNameListID ItemRef {
            get { return _itemRef; }
        }

        public double CustomPrice {
            get { return customPrice; }
            set { customPrice = value; }
        }

        public bool IsPercentage {
            get { return _isPercentage; }
            set { _isPercentage = value; }
        }
    }
}
