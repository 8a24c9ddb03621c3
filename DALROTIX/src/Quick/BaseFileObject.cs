/*
 * Base class for record objects that are read from and written to an external system through XML
 * requests that a Session builds and sends. Subclasses supply the request and response element
 * names and TransferIn. Find runs the subclass Query, keeps the first returned node and loads it
 * through TransferIn, while AddFilter orders filters by their Pass value before they go into a
 * request. Custom field values are kept as DataExt entries in dataExtensions, found by FullName
 * and read through getField and its typed variants. They are written remotely by updateFieldList
 * and updateFieldTransaction, or only in memory by updateLocalTransaction.
 * UpdateDataRowCustomFields copies them into DataRow columns chosen by ParmletQValue maps, and the
 * static section holds delete requests, report parameter lists and XML text converters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using DevExpress.Xpo;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Each instance is bound to the one Session given in its constructor, which all instance
    /// queries and remote field updates use; the static methods use Session.ActiveSession or the
    /// session held by a CCRQParmCommon instead.
    /// </summary>
    public abstract class BaseFileObject : QBaseObject
    {
        /// <summary>
        /// Backing store for the protected Initialized property; it is false until a subclass sets
        /// it.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// The session given to the constructor. CurrentSession exposes it, and each instance query
        /// and remote field update builds and sends its request through it.
        /// </summary>
        protected Session localSession;
        /// <summary>
        /// Exposed read/write through CurrentStatus; the constructor resets it to Normal.
        /// </summary>
        protected enUpdateStatus currentStatus = enUpdateStatus.Normal;
        /// <summary>
        /// Holds this record's DataExt custom-field entries: DataExtList or DataExtTransaction as
        /// the update methods create them. ExtensionLocate searches it by FullName, the update
        /// methods append to it, and Clear replaces it with an empty list.
        /// </summary>
        public ArrayList dataExtensions = new ArrayList();
        /// <summary>
        /// Set by the SetCustomFieldMaps overloads and read by the two-argument
        /// UpdateDataRowCustomFields; null until one of those overloads is called.
        /// </summary>
        private ParmletQValue[] customFieldMap = null;

        /// <summary>
        /// Element name passed to Session.MakeRequest to start a query request.
        /// </summary>
        protected abstract string QueryRequest();
        /// <summary>
        /// Element name of the response nodes that Session.Response is asked to return for a query.
        /// </summary>
        protected abstract string QueryResponse();
        /// <summary>
        /// Subclass search run by Find, which treats a null or empty result as not found.
        /// </summary>
        protected abstract XmlNodeList Query(params Filter[] inFilter);
        /// <summary>
        /// Used by ListType to pick the delete type and stored on each new DataExtList entry.
        /// </summary>
        public abstract enObjectType ObjectType();
        /// <summary>
        /// DeleteList only proceeds when this returns List; it is also passed to each filter's
        /// AppendRequest.
        /// </summary>
        protected abstract enObjectClass ObjectClass();
        /// <summary>
        /// Loads one response node into this object's properties; Find calls it with the first
        /// match.
        /// </summary>
        protected abstract void TransferIn(XmlNode inData);
        public abstract bool PassMinLevel();
        /// <summary>
        /// Readable only through ExternalGUID; the constructor sets it to an empty string.
        /// </summary>
        protected string _ExternalGUID = "";
        /// <summary>
        /// Set by Find: true when the last successful query returned more than one record.
        /// </summary>
        private bool _FoundDuplicate;

        /// <summary>
        /// Call this in the subclass constructor
        /// </summary>
        public BaseFileObject(string inName, Session inSession)
        {
            SetName(inName);
            this.localSession = inSession;
            this.currentStatus = enUpdateStatus.Normal;
            this.dataExtensions = new ArrayList();
            _ExternalGUID = "";
            this.FoundDuplicate = false;
        }


        public override string ClassName() { return "BaseFileObject"; }

        public DateTime TimeCreated { get; protected set; }
        public DateTime TimeModified { get; protected set; }
        public string EditSequence { get; protected set; }
        public bool IsActive { get; set; }
        public Session CurrentSession { get { return this.localSession; } }
        public enUpdateStatus CurrentStatus { get { return this.currentStatus; } set { this.currentStatus = value; } }
        public bool KeyUpperCase { get; set; } = false;
        /// <summary>
        /// Gives an empty string when no session is attached, so the property can be read before a
        /// session is set.
        /// </summary>
        public string OpenCompanyName {get { if (this.localSession == null) return ""; return localSession.CompanyName;}}

        protected bool Initialized { get { return this.initialized; } set { this.initialized = value; } }

        public string ExternalGUID { get { return this._ExternalGUID; } }

        public bool FoundDuplicate
        {
            get
            {
                return this._FoundDuplicate;
            }

            set
            {
                this._FoundDuplicate = value;
            }
        }

        /// <summary>
        /// Appends filters to the request in five passes: all Pass 1 filters first, then Pass 2, up
        /// to Pass 5, each pass in array order. For example, filters with Pass values 3, 1 and 2
        /// are appended in the order 1, 2, 3. A filter with any other Pass value is never appended
        /// and null entries are skipped. A filter that throws is logged, so the remaining filters
        /// still go in.
        /// </summary>
        protected void AddFilter(XmlDocument xdocRequest, XmlElement xelmRequest, params Filter[] inFilter)
        {
            // A null params array means no filters; the request is left as MakeRequest built it.
            if (inFilter == null) return;
            foreach (Filter inF in inFilter)
            {
                if (inF == null) continue;
                try
                {
                    if (inF.Pass == 1) inF.AppendRequest(this.CurrentSession, xdocRequest, xelmRequest, ObjectClass());
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            foreach (Filter inF in inFilter)
            {
                if (inF == null) continue;
                try
                {
                    if (inF.Pass == 2) inF.AppendRequest(this.CurrentSession, xdocRequest, xelmRequest, ObjectClass());
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            foreach (Filter inF in inFilter)
            {
                if (inF == null) continue;
                try
                {
                    if (inF.Pass == 3) inF.AppendRequest(this.CurrentSession, xdocRequest, xelmRequest, ObjectClass());
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            foreach (Filter inF in inFilter)
            {
                if (inF == null) continue;
                try
                {
                    if (inF.Pass == 4) inF.AppendRequest(this.CurrentSession, xdocRequest, xelmRequest, ObjectClass());
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            foreach (Filter inF in inFilter)
            {
                if (inF == null) continue;
                try
                {
                    if (inF.Pass == 5) inF.AppendRequest(this.CurrentSession, xdocRequest, xelmRequest, ObjectClass());
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Hook that Clear calls after the extension list has been emptied; the base version does
        /// nothing.
        /// </summary>
        protected virtual void UpdateCustomFieldDefinitions()
        {
            // you can override this method in order to dynamically update the custom fields
            return;
        }

        /// <summary>
        /// Linear search of dataExtensions for the first entry whose FullName equals search
        /// exactly, with case counting. Returns null when the list is null or nothing matches. An
        /// entry that is not a DataExt throws on the cast, and that error is logged and the entry
        /// skipped.
        /// </summary>
        protected DataExt ExtensionLocate(string search)
        {
            if (this.dataExtensions == null) return null;
            for (int i = 0; i < this.dataExtensions.Count; i++)
            {
                try
                {
                    if (this.dataExtensions[i] == null) continue;
                    DataExt dExt = (DataExt)this.dataExtensions[i];
                    if (dExt.FullName == search) return dExt; // found it
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Resets this object to an empty record. It drops all custom field entries, lets a
        /// subclass rebuild its definitions, stamps both times with the local clock, empties
        /// EditSequence and marks the record active.
        /// </summary>
        protected virtual void Clear()
        {
            this.dataExtensions = new ArrayList();
            // Called after the list is replaced, so an override starts from an empty extension
            // list.
            UpdateCustomFieldDefinitions();

            TimeCreated = DateTime.Now;
            TimeModified = DateTime.Now;
            EditSequence = "";
            IsActive = true;
        }

        /// <summary>
        /// Shared query runner. It builds a request named by QueryRequest, adds the filters in pass
        /// order, sends it and asks for QueryResponse nodes at the given minLevel. It returns null
        /// when Response reports failure, when Response throws (the error is logged) or when no
        /// node comes back, so a non-null result always holds at least one node.
        /// </summary>
        protected XmlNodeList Query(Double minLevel, params Filter[] inFilter)
        {
            XmlDocument xdocRequest = CurrentSession.MakeRequest(QueryRequest(), out XmlElement xelmRequest);
            AddFilter(xdocRequest, xelmRequest, inFilter);
            XmlNodeList xndlResponse;
            try
            {
                // The response document and status text are discarded; only the success flag and
                // the node list are used.
                if (!CurrentSession.Response(xdocRequest, QueryResponse(), "BaseFileObject Query", minLevel, out _, out xndlResponse, out string strSt))
                    return null;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                return null;
            }
            if (xndlResponse.Count < 1) return null;
            return xndlResponse;
        }

        /// <summary>
        /// Returns one string per response record: the text of the first child named fieldname or,
        /// when subfieldname is given, of the first grandchild under it with that name. Null means
        /// the query failed or returned nothing; an empty array means records came back without the
        /// field.
        /// </summary>
        protected string[] NameListQuery(string fieldname, string subfieldname, params Filter[] inFilter)
        {
            Filter[] InFilters;
            if (inFilter == null)
            {
                InFilters = new Filter[1];
                InFilters[0] = new Filter(enFilterType.IncludeRetElement, fieldname);
            }
            else
            {
                InFilters = new Filter[inFilter.Length + 1];
                inFilter.CopyTo(InFilters, 0);
                // The IncludeRetElement filter is added to a new array, so the caller's array is
                // left unchanged. It goes last, but AddFilter orders by Pass, so its position only
                // matters within its own pass.
                InFilters[inFilter.Length] = new Filter(enFilterType.IncludeRetElement, fieldname);
            }
            XmlDocument xdocRequest = CurrentSession.MakeRequest(QueryRequest(), out XmlElement xelmRequest);
            AddFilter(xdocRequest, xelmRequest, InFilters);
            XmlDocument xdocResponse;
            XmlNodeList xndlResponse;
            // Fixed minimum level for name-list queries, unlike Query, where the caller passes the
            // level.
            Double minLevel = 2.0;
            try
            {
                if (!CurrentSession.Response(xdocRequest, QueryResponse(), "BaseFileObject NameList", minLevel, out xdocResponse, out xndlResponse, out string strSt))
                    return null;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                return null;
            }
            if (xndlResponse.Count < 1) return null;
            ArrayList stringList = new ArrayList();
            foreach (XmlNode subNode in xndlResponse)
            {
                // Records with no children add nothing, so the result can be shorter than the
                // number of records.
                if (!subNode.HasChildNodes) continue;
                XmlNodeList subList = subNode.ChildNodes;
                foreach (XmlNode subSubNode in subList)
                {
                    if (subSubNode.Name.Equals(fieldname))
                    {
                        if (subfieldname != null)
                        {
                            // A matching field with no children ends the scan of this record
                            // without adding a string.
                            if (!subSubNode.HasChildNodes) break;
                            XmlNodeList insideList = subSubNode.ChildNodes;
                            foreach (XmlNode insideNode in insideList)
                            {
                                if (insideNode.Name.Equals(subfieldname))
                                {
                                    // With KeyUpperCase set, "abc" is returned as "ABC", so keys
                                    // can be compared without regard to case.
                                    if (this.KeyUpperCase)
                                        stringList.Add(insideNode.InnerText.ToUpper());
                                    else
                                        stringList.Add(insideNode.InnerText);
                                    break;
                                }
                            }
                            // Only the first fieldname child of a record is used, whether or not a
                            // subfield matched inside it.
                            break;
                        }
                        else
                        {
                            if (this.KeyUpperCase)
                                stringList.Add(subSubNode.InnerText.ToUpper());
                            else
                                stringList.Add(subSubNode.InnerText);
                            break;
                        }
                    }
                }
            }
            return (string[])stringList.ToArray(typeof(string));
        }


        /// <summary>
        /// Returns false without querying when Filter.FindTest rejects the filters, and false when
        /// the query yields nothing. With several matches the first node is still loaded,
        /// FoundDuplicate is set and the case is logged. Any exception, including one from
        /// TransferIn, is logged and rethrown as DALROTIXException code 1200.
        /// </summary>
        public virtual bool Find(params Filter[] inFilter)
        {
            try
            {
                if (!Filter.FindTest(inFilter)) return false;
                XmlNodeList xndlResponse = Query(inFilter);
                if (xndlResponse == null) return false;
                if (xndlResponse.Count < 1) return false;
                XmlNode responseNode = xndlResponse[0];
                if (xndlResponse.Count > 1)
                {
                    this.FoundDuplicate = true;
                    DALROTIXInfo.CurrentLogger.logCritical("Find result > 1");
                }
                else
                {
                    // Cleared on each single match, so a flag left by an earlier duplicate result
                    // does not carry over.
                    this.FoundDuplicate = false;
                }
                TransferIn(responseNode);
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 1200, "Cannot find record", ex);
            }
            return true;          
        }

        /// <summary>
        /// Stores the array itself, not a copy, so later changes to an array passed by the caller
        /// show through.
        /// </summary>
        public void SetCustomFieldMaps(params ParmletQValue[] inParmlets)
        {
            this.customFieldMap = inParmlets;
        }

        public void SetCustomFieldMaps(List<ParmletQValue> inParmlets)
        {
            // ToArray copies the list, so later changes to the caller's list are not seen.
            this.customFieldMap = inParmlets.ToArray();
        }

        /// <summary>
        /// Reads the values by key, from 1 through Count, so the keys must run 1..Count. A missing
        /// key throws and the empty catch swallows it, leaving that slot and all later ones null.
        /// For keys 1, 2 and 4, slots 0 and 1 are filled and slot 2 stays null.
        /// </summary>
        public void SetCustomFieldMaps(SortedList<int, ParmletScreenCustom> inParmlets)
        {
            // Created as ParmletScreenCustom[] and held through the ParmletQValue[] field, so
            // storing any other kind of ParmletQValue into this array later throws
            // ArrayTypeMismatchException.
            this.customFieldMap = new ParmletScreenCustom[inParmlets.Count];
            try
            {
                for (var i = 0; i < inParmlets.Count; i++)
                {
                    this.customFieldMap[i] = inParmlets[i + 1];
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the stored array itself, or null if no map has been set.
        /// </summary>
        public ParmletQValue[] GetCustomFieldMaps()
        {
            return this.customFieldMap;
        }

        /// <summary>
        /// Copies dataExtensions into a new array in list order; returns null when the list is null
        /// and an empty array when it has no entries.
        /// </summary>
        public DataExt[] ExtensionList()
        {
            int i = 0;
            if (this.dataExtensions == null) return null;
            DataExt[] dExt = new DataExt[this.dataExtensions.Count];
            foreach (DataExt dataExt in this.dataExtensions)
            {
                dExt[i++] = dataExt;
            }
            return dExt;
        }

        /// <summary>
        /// Gives an empty string for a null or disabled field map, or when no extension with its
        /// ExternalName is loaded, so a missing value and an empty value look the same to callers.
        /// </summary>
        public string getField(FieldMap theField)
        {
            if (theField == null) return "";
            if (!theField.Enabled) return "";
            DataExt aDataExt = ExtensionLocate(theField.ExternalName);
            if (aDataExt == null) return "";
            return aDataExt.ExtFieldValue;
        }

        /// <summary>
        /// Same lookup by external name alone, with no Enabled check; a null name gives an empty
        /// string.
        /// </summary>
        public string getField(string externalName)
        {
            if (externalName == null) return "";
            DataExt aDataExt = ExtensionLocate(externalName);
            if (aDataExt == null) return "";
            return aDataExt.ExtFieldValue;
        }

        /// <summary>
        /// Only the exact text "1" counts as true; "true", "0" or a missing field give false. This
        /// matches updateFieldBool, which writes "1" and "0".
        /// </summary>
        public Boolean getFieldBool(FieldMap theField)
        {
            String s = getField(theField);
            if (s == "1") return true;
            return false;
        }

        /// <summary>
        /// A missing field reaches DALROTIXConvert.Double as an empty string and is converted by
        /// its rules.
        /// </summary>
        public double getFieldDouble(FieldMap theField)
        {
            return DALROTIXConvert.Double(getField(theField));
        }

        public double getFieldDouble(string search)
        {
            return DALROTIXConvert.Double(getField(search));
        }

        /// <summary>
        /// Writes each map in custMaps into orderRow; a null list writes nothing. The two-argument
        /// overload uses the maps stored by SetCustomFieldMaps instead.
        /// </summary>
        public void UpdateDataRowCustomFields(
            DataRow orderRow, 
            List<ParmletQValue> custMaps, 
            enQParmUserType custType
            )
        {
            if (custMaps != null)
            {
                foreach (ParmletQValue qParm in custMaps)
                {
                    UpdateDataRowCustomMapping(orderRow, custType, qParm);
                }
            }
        }


        /// <summary>
        /// Nothing is written until SetCustomFieldMaps has stored a map.
        /// </summary>
        public void UpdateDataRowCustomFields(
            DataRow orderRow,
            enQParmUserType custType
            )
        {
            if (customFieldMap != null)
            {
                foreach (ParmletQValue qParm in customFieldMap)
                {
                    UpdateDataRowCustomMapping(orderRow, custType, qParm);
                }
            }
        }

        /// <summary>
        /// A map whose OptionType equals custType writes the field text to its OptionValue column
        /// and the number to OptionValueNumeric. When custType is Master, Customer and Vendor maps
        /// also write, into the columns named by OptionText(true or false, Master). Other maps are
        /// ignored. Any error, such as a column missing from the row, is logged, and the caller
        /// moves on to the next map.
        /// </summary>
        private void UpdateDataRowCustomMapping(DataRow orderRow, enQParmUserType custType, ParmletQValue qParm)
        {
            try
            {
                if (qParm.OptionType == custType)
                {
                    String Value = getField(qParm.mapClassification());
                    orderRow[qParm.OptionValue] = Value;
                    // The same text is stored twice, raw and as a number, so "12.5" gives "12.5"
                    // and 12.5. Text that DALROTIXConvert cannot read goes through its own
                    // fallback.
                    orderRow[qParm.OptionValueNumeric] = DALROTIXConvert.Double(Value);
                }
                else if (custType == enQParmUserType.Master)
                {
                    if (qParm.OptionType == enQParmUserType.Customer || qParm.OptionType == enQParmUserType.Vendor)
                    {
                        string Value = getField(qParm.mapClassification());
                        orderRow[qParm.OptionText(true, enQParmUserType.Master)] = Value;
                        orderRow[qParm.OptionText(false, enQParmUserType.Master)] = DALROTIXConvert.Double(Value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        /// <summary>
        /// Virtual entry point for list-record field writes; updateFieldBool goes through it, so an
        /// override applies to both.
        /// </summary>
        public virtual bool updateField(QuickFieldMap theField, String Value, out string message)
        {
            return updateFieldList(theField, Value, out message);
        }

        /// <summary>
        /// Creates the DataExtList entry on the first write (AddList) or updates the existing entry
        /// (UpdateList), sending the value through the session. The returned bool and message come
        /// from that call. A new entry is added to dataExtensions whatever AddList returned, and
        /// the field map is attached in both cases. Every exception, including a cast failure when
        /// the existing entry is not a DataExtList, is logged and rethrown as DALROTIXException
        /// code 45.
        /// </summary>
        protected bool updateFieldList(QuickFieldMap theField, String Value, out String message)
        {
            bool status = true;
            message = "";
            if (theField == null)
            {
                String errorMessage = "UpdateField field is null";
                DALROTIXInfo.CurrentLogger.logError(errorMessage);
            }
            string extName = "";
            try
            {
                extName = theField.ExternalName;
                DataExtList extLookup = (DataExtList)ExtensionLocate(extName);
                if (extLookup == null)
                {
                    extLookup = new DataExtList();
                    extLookup.SetName(extName);
                    // The entry ID is the field map's Guid as text, and listID ties the entry to
                    // this record's ID.
                    extLookup.SetID( theField.Guid.ToString());
                    extLookup.ExtFieldType = theField.FieldType;
                    extLookup.extensionType = this.ObjectType();
                    extLookup.listID = this.ID;
                    status = extLookup.AddList(this.CurrentSession, Value, out message);
                    if (this.dataExtensions == null)
                    {
                        this.dataExtensions = new ArrayList();
                    }
                    this.dataExtensions.Add(extLookup);
                }
                else
                {
                    status = extLookup.UpdateList(this.CurrentSession, Value, out message);
                }
                extLookup.FieldMap = theField;
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("Cannot update Field: {0}, {1}", extName, ex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(errorMessage);
                throw new DALROTIXException(this, 45, errorMessage, ex);
            }
            return status;
        }

        /// <summary>
        /// Transaction-line counterpart of updateFieldList. A new DataExtTransaction carries the
        /// transaction type, the parent transaction ID and the line ID and is sent with AddTrans;
        /// an existing entry is sent with UpdateTrans.
        /// </summary>
        protected bool updateFieldTransaction(
            QuickFieldMap theField, 
            enObjectType TxnType, 
            String TxnID, 
            String TxnLineID, 
            String Value, 
            out String message
            )
        {
            bool status = true;
            // Becomes false once a new entry is being created, and the 3180 message below is used
            // only while it is still true.
            bool backup = true;
            message = "";
            if (theField == null)
            {
                String errorMessage = "UpdateField field is null";
                DALROTIXInfo.CurrentLogger.logError(errorMessage);
            }
            String extName = "";
            try
            {
                extName = theField.ExternalName;
                DataExtTransaction extLookup = (DataExtTransaction)ExtensionLocate(extName);
                if (extLookup == null)
                {
                    backup = false;
                    extLookup = new DataExtTransaction();
                    extLookup.SetName(extName);
                    extLookup.SetID(theField.Guid.ToString());
                    extLookup.ExtFieldType = theField.FieldType;
                    extLookup.transactionType = TxnType;
                    extLookup.parentTransactionID = TxnID;
                    extLookup.transactionID = TxnLineID;
                    status = extLookup.AddTrans(this.CurrentSession, Value, out message);
                    if (this.dataExtensions == null) this.dataExtensions = new ArrayList();
                    this.dataExtensions.Add(extLookup);
                }
                else
                {
                    status = extLookup.UpdateTrans(this.CurrentSession, Value, out message);
                }
                extLookup.FieldMap = theField;
            }
            catch (DALROTIXException ce)
            {
                string errorMessage;
                // Status 3180 while updating an existing entry gets the field-not-defined message
                // naming extName. Any other DALROTIXException gets a message naming this record.
                // Both are rethrown with code 45 and the original exception as the inner one.
                if (ce.StatusCode == 3180 && backup == true)
                    errorMessage = string.Format("This custom field is not defined in QuickBooks: {0}", extName);
                else
                    errorMessage = string.Format("Cannot update Field: {0}", this.FullName);
                DALROTIXInfo.CurrentLogger.logCritical(errorMessage);
                throw new DALROTIXException(this, 45, errorMessage, ce);
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("Cannot update Field: {0}, {1}", this.FullName, ex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(errorMessage);
                throw new DALROTIXException(this, 45, errorMessage, ex);
            }
            return status;
        }


        /// <summary>
        /// Records a transaction field change in memory only; no session call is made. Errors are
        /// logged and returned as false with the message set, rather than thrown.
        /// </summary>
        public bool updateLocalTransaction(QuickFieldMap theField, enObjectType TxnType, String TxnID, String TxnLineID, String Value, out String message)
        {
            bool status = true;
            message = "";
            if (theField == null)
            {
                String errorMessage = "UpdateField field is null";
                DALROTIXInfo.CurrentLogger.logError(errorMessage);
            }
            String extName = "";
            try
            {
                extName = theField.ExternalName;
                DataExtTransaction extLookup = (DataExtTransaction)ExtensionLocate(extName);
                if (extLookup == null)
                {
                    extLookup = new DataExtTransaction();
                    extLookup.SetName(extName);
                    extLookup.SetID(theField.Guid.ToString());
                    extLookup.ExtFieldType = theField.FieldType;
                    extLookup.transactionType = TxnType;
                    extLookup.parentTransactionID = TxnID;
                    extLookup.transactionID = TxnLineID;
                    // New entries are marked Added and existing ones Changed, so the status tells
                    // whether the entry was created here or found.
                    extLookup.UpdateStatus = enUpdateStatus.Added;
                    if (this.dataExtensions == null) this.dataExtensions = new ArrayList();
                    this.dataExtensions.Add(extLookup);
                }
                else
                {
                    extLookup.UpdateStatus = enUpdateStatus.Changed;
                }
                extLookup.ExtFieldValue = Value;
                extLookup.FieldMap = theField;
            }
            catch (Exception ex)
            {
                message = string.Format("Cannot update Field: {0}, {1}", this.FullName, ex.Message);
                status = false;
                DALROTIXInfo.CurrentLogger.logError(message);
            }
            return status;
        }

        /// <summary>
        /// Writes true as "1" and false as "0", the texts getFieldBool reads, through the virtual
        /// updateField, so subclass overrides apply.
        /// </summary>
        public bool updateFieldBool(QuickFieldMap theField, Boolean Value, out string message)
        {
            string s;
            if (Value)
            {
                s = "1";
            }
            else
            {
                s = "0";
            }
            return this.updateField(theField, s, out message);
        }



        #region Static Library

        /// <summary>
        /// Deletes a transaction through the static Session.ActiveSession, not an instance session.
        /// A failed response throws with the status text from Response. On success it returns the
        /// text of a RefNumber node found among the returned nodes, or transID when there is none;
        /// with several RefNumber nodes the last one wins.
        /// </summary>
        public static String DeleteTransaction(String transID, enTransactionType delType)
        {
            String autoGenRef = "";
            string refString = transID;
            XmlDocument doc = Session.ActiveSession.MakeRequest("TxnDelRq", out XmlElement el);
            // The delete type is sent as the text of the enum member's name.
            Session.ActiveSession.AppendRequest(doc, el, "TxnDelType", delType.ToString());
            Session.ActiveSession.AppendRequest(doc, el, "TxnID", transID);
            if (!Session.ActiveSession.Response(doc, "TxnDelRs", "DeleteTransaction", 1.1, out _, out XmlNodeList node, out autoGenRef))
                throw new DALROTIXException(0, string.Format("Cannot Delete this transaction: {0}", autoGenRef));
            try
            {
                foreach (XmlNode child in node)
                {
                    if (child.Name.Equals("RefNumber")) refString = child.InnerText;
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
            return refString;
        }

        /// <summary>
        /// Builds the custom field maps for the requested record types. Customer and Order both
        /// read CustomerOption, Detail and Item both read ItemOption, and Vendor reads
        /// VendorOption; any other type adds nothing. Options are read at indexes 1 through the
        /// matching count and blank ones are skipped. With three customer fields where the second
        /// is blank, Customer yields option numbers 1 and 3. A type listed twice adds its maps
        /// twice.
        /// </summary>
        public static List<ParmletQValue> ReportParmList(CCRQParmCommon inParm, params enQParmUserType[] typeArray)
        {
            List<ParmletQValue> parmList = new List<ParmletQValue>();
            foreach (enQParmUserType q in typeArray)
            {
                switch (q)
                {
                    case enQParmUserType.Customer:
                    case enQParmUserType.Order:
                        for (int j = 1; j <= CCRQParmCommon.NumberOfCustomerFields; j++)
                        {
                            makeWidget(parmList, inParm.CustomerOption[j], q, j, inParm);
                        }
                        break;
                    case enQParmUserType.Detail:
                    case enQParmUserType.Item:
                        for (int j = 1; j <= CCRQParmCommon.NumberOfItemFields; j++)
                        {
                            makeWidget(parmList, inParm.ItemOption[j], q, j, inParm);
                        }
                        break;
                    case enQParmUserType.Vendor:
                        for (int j = 1; j <= CCRQParmCommon.NumberOfVendorFields; j++)
                        {
                            makeWidget(parmList, inParm.VendorOption[j], q, j, inParm);
                        }
                        break;
                }
            }
            return parmList;
        }

        /// <summary>
        /// Wraps one non-blank option value in a new ParmletQValue tagged with its record type and
        /// 1-based option number; UpdateDataRowCustomMapping later matches on that OptionType.
        /// </summary>
        private static void makeWidget(List<ParmletQValue> inList, ParmletQValue inParmlet, enQParmUserType qType, int parmno, CCRQParmCommon inParm)
        {
            string parm = inParmlet.ParmValue;
            if (DALROTIXConvert.IsBlank(parm)) return;
            ParmletQValue pq = new ParmletQValue(parm, inParm, null);
            pq.OptionType = qType;
            pq.OptionNumber = parmno;
            inList.Add(pq);
        }

        /// <summary>
        /// Deletes a list record by its ID through the session held by inParm. Records whose
        /// ObjectClass is not List are refused with code 0, and a type that ListType cannot map
        /// throws code 1. Statuses 3175 and 3160 return false with a user message, any other
        /// failure throws code 2, and a successful delete returns true.
        /// </summary>
        public static bool DeleteList(BaseFileObject delList, CCRQParmCommon inParm, out string message)
        {
            message = "";
            if (delList.ObjectClass() != enObjectClass.List)
            {
                throw new DALROTIXException(0, "Cannot delete this item (invalid class)");
            }
            
            XmlDocument doc = inParm.CurrentSession.MakeRequest("ListDelRq", out XmlElement el);
            try
            {
                inParm.CurrentSession.AppendRequest(doc, el, "ListDelType", ListType(delList.ObjectType()).ToString());
            }   
            catch
            {
                throw new DALROTIXException(1, "Cannot delete this item (invalid class)");
            }
            inParm.CurrentSession.AppendRequest(doc, el, "ListID", delList.ID);
            // On failure, message holds the status text from Response; it is replaced below for
            // the two known codes.
            if (!inParm.CurrentSession.Response(doc, "ListDelRs", "DeleteList", 1.1, out _, out _, out message))
            {
                if (inParm.CurrentSession.StatusCode == 3175)
                {
                    message = "QuickBooks cannot delete this record as it has been used in transactions.";
                    return false;
                }
                else if (inParm.CurrentSession.StatusCode == 3160)
                {
                    message = "QuickBooks cannot delete this record";
                    // For 3160 the session's own status text is logged, because the message
                    // returned to the caller is generic.
                    DALROTIXInfo.CurrentLogger.logAlways(inParm.CurrentSession.StatusMessage);
                    return false;

                }
                else
                {
                    throw new DALROTIXException(2, string.Format("Cannot Delete this record: {0}", message));
                }
            }
            return true;
        }

        /// <summary>
        /// Item record kinds map to the matching Item-prefixed list types. Every other kind is
        /// looked up in enListType by its own name, so a kind with no list type of the same name
        /// makes Enum.Parse throw, which DeleteList turns into code 1.
        /// </summary>
        public static enListType ListType(enObjectType inClass)
        {
            switch (inClass)
            {
                case enObjectType.Assembly:
                    return enListType.ItemInventoryAssembly;
                case enObjectType.Inventory:
                    return enListType.ItemInventory;
                case enObjectType.NonInventory:
                    return enListType.ItemNonInventory;
                case enObjectType.Group:
                    return enListType.ItemGroup;
                case enObjectType.Service:
                    return enListType.ItemService;
                case enObjectType.OtherCharge:
                    return enListType.ItemOtherCharge;
                case enObjectType.FixedAsset:
                    return enListType.ItemFixedAsset;
                case enObjectType.Subtotal:
                    return enListType.ItemSubtotal;
                case enObjectType.Discount:
                    return enListType.ItemDiscount;
                case enObjectType.Payment:
                    return enListType.ItemPayment;
                case enObjectType.SalesTax:
                    return enListType.ItemSalesTax;
                case enObjectType.SalesTaxGroup:
                    return enListType.ItemSalesTaxGroup;
                default:
                    return (enListType)Enum.Parse(typeof(enListType), inClass.ToString());
            }
        }


        /// <summary>
        /// Max String - maximum allowable characters
        /// </summary>
        /// <param name="input">input string, or null</param>
        /// <param name="max">maximum character count</param>
        /// <returns>original string or truncated string</returns>
        public static String maxString(String input, int max)
        {
            return DALROTIXConvert.maxString(input, max);
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture. Text that fails to parse is
        /// logged and gives today's date at midnight. A null input gives DateTime.MinValue instead,
        /// as Convert.ToDateTime returns for null.
        /// </summary>
        public static DateTime xmlToDateTime(String input)
        {
            DateTime xt = DateTime.Today;
            try { xt = Convert.ToDateTime(input); }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
            return xt;
        }

        /// <summary>
        /// Only the exact lowercase "true" counts; "True", "1" or null give false.
        /// </summary>
        public static Boolean xmlToBool(String input)
        {
            if (input == "true") return true;
            return false;
        }

        /// <summary>
        /// Returns the FullName that FullNameListID reads from a reference node.
        /// </summary>
        public static String xmlToRefString(System.Xml.XmlNode input)
        {
            FullNameListID refer = new FullNameListID(input);
            return refer.FullName;
        }

        /// <summary>
        /// Any parse failure gives 0, including null, empty text, decimals such as "1.5" and values
        /// beyond the Int32 range.
        /// </summary>
        public static int xmlToInt(string input)
        {
            try
            {
                return Int32.Parse(input);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Null, empty or unparseable text gives 0.0. Double.Parse uses the invariant culture, as
        /// the values in the XML always use a decimal point.
        /// </summary>
        public static double xmlToDouble(string input)
        {
            try
            {
                return Double.Parse(input, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0.0;
            }
        }


        #endregion
    }
}
