using System;
using System.Collections;
using System.Xml;

using System.Security.Cryptography;
using DevExpress.Xpo;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Custom Data Defintion definition
    /// </summary>
    public class QuickField : BaseFileObject
    {
        /// <summary>
        /// Holds one entry per AssignToObject returned by the query. Clear and the parsing
        /// constructor never leave it empty; at minimum it holds a single NotSet.
        /// </summary>
        private enObjectType[] fldAssignment;
        private DALROTIXGuid fldGuid;

        /// <summary>
        /// Type of data the field defines
        /// </summary>
        public enFieldType ExtType { get; set; }

        /// <summary>
        /// Which data types the field is assigned to
        /// </summary>
        public enObjectType[] Assignment
        {
            get { return fldAssignment; }
        }

        /// <summary>
        /// GUID responsible for the field
        /// </summary>
        public DALROTIXGuid Guid
        {
            get { return fldGuid; }
        }

        /// <summary>
        /// Process-wide cache of the field list, shared by every session and guid. Add, Delete and
        /// ResetListFields set it to null so that the next ListFieldNames call queries again.
        /// AddType does not reset it.
        /// </summary>
        private static QuickField[] ListFields = null;

        /// <summary>
        /// Create a blank field not existing in Quickbooks
        /// </summary>        
        public QuickField(Session inSession)
            : base(" ",  inSession)
        {
            // Clear runs before SetID so the ID of "0" is not wiped. Add checks for that "0" and
            // then always sends the type as String.
            Clear();
            SetID("0");
            fldGuid = new DALROTIXGuidCustom();
        }

        /// <summary>
        /// Create a field that is defined in Quickbooks
        /// </summary>
        /// <param name="inguid">QB data identifier</param>
        /// <param name="fieldName">QB data name</param>
        /// <param name="inExtType">QB data type</param>
        public QuickField(Session inSession, DALROTIXGuid inGuid, string fieldName
            , enFieldType inExtType)
            : base("", inSession)
        {
            Clear();
            SetID(inGuid.ToString());
            SetName(fieldName);
            ExtType = inExtType;
            fldGuid = inGuid;
        }

        /// <summary>
        /// This QB object is available in the Pro version
        /// </summary>
        /// <returns></returns>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        #region "DataExt Serialize"

        /// <summary>
        /// Build a data extension object from the Quickbooks version
        /// </summary>
        private QuickField(XmlNode inDataExt, Session inSession, DALROTIXGuid inGuid)
            : base(" ", inSession)
        {
            // AssignToObject may appear several times under one definition, so the values are
            // gathered here first and converted to enum values after the loop.
            ArrayList fldAssign = new ArrayList();
            Clear();
            fldGuid = inGuid;
            originalData = inDataExt;
            // On null input, a wrong element name, or no children, the object keeps its cleared
            // defaults and Initialized stays false.
            if (inDataExt == null) return;
            if (!inDataExt.Name.Equals("DataExtDefRet")) return;
            if (!inDataExt.HasChildNodes) return;

            XmlNodeList nl = inDataExt.ChildNodes;
            foreach (XmlNode xNode in nl)
            {
                // A child that fails to parse is skipped, and the other children are still read.
                try
                {
                    if (xNode.Name.Equals("OwnerID")) SetID(xNode.InnerText);
                    if (xNode.Name.Equals("DataExtName")) SetName(xNode.InnerText);
                    if (xNode.Name.Equals("DataExtType")) ExtType = FieldType(xNode.InnerText);
                    if (xNode.Name.Equals("AssignToObject"))
                    {
                        fldAssign.Add(xNode.InnerText);
                    }
                }
                catch { }
            }

            // A definition with no AssignToObject gets a single NotSet entry rather than an empty
            // array. IsType(NotSet) is therefore true for it.
            if (fldAssign.Count < 1)
            {
                fldAssignment = new enObjectType[1];
                fldAssignment[0] = enObjectType.NotSet;
            }
            else
            {
                fldAssignment = new enObjectType[fldAssign.Count];
                for (int i = 0; i < fldAssign.Count; i++)
                {
                    // This parse sits outside the per-node try, so an assignment name that does
                    // not match enObjectType makes the constructor throw.
                    fldAssignment[i] = Enum<enObjectType>.Parse(((string)fldAssign[i]));
                }
            }

            Initialized = true;
        }

        /// <summary>
        /// Check if a field presenetly exists, if not define the field
        /// </summary>
        /// <param name="outMessage">Outout message, identification</param>
        public bool Define(enObjectType assignTo, out string message)
        {
            message = "";
            // Existence is checked against this field's guid and FullName. If the check succeeds,
            // message stays empty and nothing is sent.
            if (Exists(this.CurrentSession, Guid, FullName, assignTo)) return true;
            return Add(assignTo, out message);
        }
        #endregion

        #region "Supporting Functions"
        /// <summary>
        /// Class name
        /// </summary>
        public override string ClassName()
        {
            return "QuickField";
        }

        /// <summary>
        /// Deos not use custom fields. Needed at the derface level
        /// </summary>
        protected override void UpdateCustomFieldDefinitions()
        {
            return;
        }

        /// <summary>
        /// Clear mebers
        /// </summary>
        protected override void Clear()
        {
            fldAssignment = new enObjectType[1];
            fldAssignment[0] = enObjectType.NotSet;

            ExtType = enFieldType.String;
            base.Clear();
        }

        /// <summary>
        /// QB DataExt query name
        /// </summary>
        protected override string QueryRequest()
        {
            return "DataExtDefQueryRq";
        }

        /// <summary>
        /// QB DataExt query response name
        /// </summary>
        protected override string QueryResponse()
        {
            return "DataExtDefQueryRs";
        }

        /// <summary>
        /// Return the type of QB object
        /// </summary>
        /// <returns>QB Object: NotSet</returns>
        public override enObjectType ObjectType()
        {
            return enObjectType.NotSet;
        }

        /// <summary>
        /// Return the bjeect class in QB
        /// </summary>
        /// <returns>Object Class: Unknown</returns>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Unknown;
        }

        /// <summary>
        /// Not used: data extensions do not transfer into the system
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            return;
        }

        /// <summary>
        /// Not used: query functions for Data Extensions have been included in a separate function
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        /// <summary>
        /// Does this definition contain a particular type of object
        /// </summary>
        public bool IsType(enObjectType test)
        {
            // Returns false on a null array. Membership is checked by a linear scan, because a
            // field can be assigned to several object types.
            if (fldAssignment == null) return false;

            for (int i=0;i<fldAssignment.Length;i++)
            {
                if (fldAssignment[i] == test) return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Localized minimum required for the /Pro version
        /// </summary>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        /// <summary>
        /// Minimum level required for the /Pro version
        /// </summary>
        /// <returns></returns>
        public static double MinLevel()
        {
            return 2.0;
        }

        /// <summary>
        /// Add a definition to Quickbooks
        /// </summary>
        /// <param name="assignTo">Type of quickbooks record receiving the field</param>
        public bool Add(enObjectType assignTo, out string message)
        {
            XmlDocument inRequest;
            XmlElement inRequestElement;

            // Start request
            try
            {
                // Request order is OwnerID, DataExtName, DataExtType, then one AssignToObject per
                // entry.
                inRequest = localSession.MakeRequest("DataExtDefAddRq", "DataExtDefAdd"
                    , out inRequestElement);

                // Add field details
                localSession.AppendRequest(inRequest, inRequestElement, "OwnerID", this.ID);
                localSession.AppendRequest(inRequest, inRequestElement, "DataExtName", this.FullName);

                // An ID of "0" marks a field built by the blank constructor, and such a field is
                // always defined as a String, whatever ExtType holds.
                if (ID == "0")  localSession.AppendRequest(inRequest, inRequestElement, "DataExtType", FieldTypeString(enFieldType.String));
                else localSession.AppendRequest(inRequest, inRequestElement, "DataExtType", FieldTypeString(ExtType));
                if (fldAssignment == null) fldAssignment = new enObjectType[1];
                // Slot 0 is overwritten by assignTo. Any other entries already in the array are
                // sent along with it.
                fldAssignment[0] = assignTo;
                for (int i = 0; i < fldAssignment.Length; i++)
                    localSession.AppendRequest(inRequest, inRequestElement, "AssignToObject"
                        , fldAssignment[i].ToString());

                // Make request and check the response
                XmlDocument response;
                XmlNodeList returnData;
                if (!localSession.Response(inRequest, "DataExtDefAddRs",
                    FullName, MinLevel(), out response, out returnData, out message))
                    return false;
            }
            catch(DALROTIXException ex)
            {
                // Status 3350 is the only code turned into a false return with a message. Every
                // other error is rethrown, wrapped with the field name.
                if (ex.StatusCode == 3350)
                {
                    message = "All Custom Field space is used";
                    DALROTIXInfo.CurrentLogger.logError(message);
                    return false;
                }

                string errorMessage = String.Format("Cannot add Data Extension: {0}, {1}",
                    this.FullName, ex.Message);
                throw new DALROTIXException(this, 20, errorMessage, ex.StatusCode, null, null, ex);
            }
            finally {}

            message = "";           // No failure
            currentStatus = enUpdateStatus.Added;
            // Invalidates the shared cache, so the new field shows up in the next ListFieldNames
            // call.
            ListFields = null;      // Reset the entire static field listing for entire application
            return true;
        }

        /// <summary>
        /// Adds one more object type to a field that already exists, by sending DataExtDefMod. Only
        /// the new assignTo goes out in AssignToObject. The local array gets assignTo appended, for
        /// example [Customer] becomes [Customer, Vendor]. The array is grown even when the request
        /// later fails. ListFields is not reset here.
        /// </summary>
        public bool AddType(enObjectType assignTo, out string message)
        {
            XmlDocument inRequest;
            XmlElement inRequestElement;

            // Start request
            try
            {
                inRequest = localSession.MakeRequest("DataExtDefModRq", "DataExtDefMod"
                    , out inRequestElement);

                // Add field details
                localSession.AppendRequest(inRequest, inRequestElement, "OwnerID", this.ID);
                localSession.AppendRequest(inRequest, inRequestElement, "DataExtName", this.FullName);
                if (fldAssignment == null)
                {
                    this.fldAssignment = new enObjectType[1];
                    fldAssignment[0] = assignTo;
                }
                else
                {
                    int newLength = fldAssignment.Length + 1;
                    enObjectType[] old = new enObjectType[newLength];
                    for (int i = 0; i < fldAssignment.Length; i++) old[i] = fldAssignment[i];
                    old[newLength - 1] = assignTo;
                    this.fldAssignment = old;
                }
                localSession.AppendRequest(inRequest, inRequestElement, "AssignToObject"
                    , assignTo.ToString());

                // Make request and check the response
                XmlDocument response;
                XmlNodeList returnData;

                // This local value shadows MinLevel() and has the same value, 2.0.
                double MinLevel = 2.0;

                if (!localSession.Response(inRequest, "DataExtDefModRs",
                    FullName, MinLevel, out response, out returnData, out message))
                    return false;
            }
            catch (DALROTIXException ex)
            {
                if (ex.StatusCode == 3350)
                {
                    message = "All Custom Field space is used";
                    DALROTIXInfo.CurrentLogger.logError(message);
                    return false;
                }

                string errorMessage = String.Format("Cannot modify Data Extension: {0}, {1}",
                    this.FullName, ex.Message);
                throw new DALROTIXException(this, 20, errorMessage, ex);
            }
            finally { }

            message = "";           // No failure
            // The status is recorded as Added even though this is a modification.
            currentStatus = enUpdateStatus.Added;
            return true;
        }

        /// <summary>
        /// Delete a definition in Quickbooks
        /// </summary>
        /// <param name="outMessage">Return status message</param>
        public bool Delete(out string message)
        { 
            XmlDocument inRequest;
            XmlElement inRequestElement;

            // Start request
            try
            {
                inRequest = localSession.MakeRequest("DataExtDefDelRq"
                    , out inRequestElement);

                // Add field details
                localSession.AppendRequest(inRequest, inRequestElement, "OwnerID", this.ID);
                localSession.AppendRequest(inRequest, inRequestElement, "DataExtName", this.FullName);

                // Make request and check the response
                XmlDocument response;
                XmlNodeList returnData;
                if (!localSession.Response(inRequest, "DataExtDefDelRs",
                    FullName, MinLevel(), out response, out returnData, out message))
                    return false;
            }
            catch (Exception ex)
            {
                string errorMessage = String.Format("Cannot delete data extension: {0}, {1}",
                    this.FullName, ex.Message);
                throw new DALROTIXException(this, 70, errorMessage, ex);
            }
            finally { }

            message = "";           // No failure
            currentStatus = enUpdateStatus.Deleted;
            ListFields = null;      // Reset the entire static field listing for entire application
            return true;
        }

        /// <summary>
        /// Query the list of available data extensions
        /// </summary>
        /// <param name="inGuid">Database GUID to partition data extensions</param>
        internal static XmlNodeList Query(Session inSession, DALROTIXGuid inguid)
        {
            // A null guid falls back to the default custom guid. The query is partitioned by
            // OwnerID.
            if (inguid == null) inguid = new DALROTIXGuidCustom();

            // Start request
            XmlElement inRequestElement;
            XmlDocument inRequest = inSession.MakeRequest("DataExtDefQueryRq"
                    , out inRequestElement);

            // Add field details
            inSession.AppendRequest(inRequest, inRequestElement, "OwnerID", inguid.ToString());

            // Make request and check the response
            XmlDocument response;
            XmlNodeList returnData;
            try
            {
                string outMessage;
                if (!inSession.Response(inRequest, "DataExtDefQueryRs",
                    "Field Query", MinLevel(), out response, out returnData, out outMessage))
                    return null;
            }
            catch (DALROTIXException responseError)
            {
                // Status code 1 is treated as "no definitions found" and returns null. Any other
                // status is logged as critical and rethrown.
                if (responseError.StatusCode == 1) return null;
                DALROTIXInfo.CurrentLogger.logCritical(responseError.Message);
                throw;
            }
            // Callers get null, never an empty list, when nothing matches.
            if (returnData.Count < 1) return null;
            return returnData;
        }

        /// <summary>
        /// Return arrays of field names
        /// </summary>
        public static string[] ListItemNames(Session inSession)
        {
            return ListFieldNames(inSession, enObjectType.Item);
        }

        /// <summary>
        /// Return arrays of field names
        /// </summary>
        public static string[] ListCustomerNames(Session inSession)
        {
            return ListFieldNames(inSession, enObjectType.Customer);
        }

        /// <summary>
        /// Return arrays of field names
        /// </summary>
        public static string[] ListVendorNames(Session inSession)
        {
            return ListFieldNames(inSession, enObjectType.Vendor);
        }

        /// <summary>
        /// Reset the array of available fields
        /// </summary>
        public static void ResetListFields()
        {
            ListFields = null;
        }

        /// <summary>
        /// Helper for ListCustomer and ListVendor, return field names of all fields
        /// with a particular assignment
        /// </summary>
        private static string[] ListFieldNames(Session inSession, enObjectType inType)
        {
            ArrayList list;
            string[] output;
            try
            {
                // Only the first call, or the first after a reset, reaches the server. The list
                // comes from the default guid only, so fields under other guids are never named
                // here.
                if (ListFields == null) ListFields = QuickField.List(inSession);
                list = new ArrayList();
                if (ListFields != null)
                {
                    foreach (QuickField field in ListFields)
                    {
                        if (field.IsType(inType))
                            list.Add(field.FullName);
                    }
                }
                // On any failure the method logs the error and returns null instead of throwing.
                // When there are no fields, it returns an empty array.
                output = (string[])list.ToArray(Type.GetType("System.String"));
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
                output = null;
            }
            return output;
        }

        /// <summary>
        /// List the QB Data Extensions that are available
        /// </summary>
        public static QuickField[] List(Session inSession)
        {
            // A new default custom guid is made on each call.
            DALROTIXGuidCustom guid = new DALROTIXGuidCustom();
            return QuickField.List(inSession, guid);
        }

        /// <summary>
        /// List the QB Data Extensions that are available
        /// </summary>
        /// <param name="inSession">Session the query occurs in</param>
        /// <param name="inguid">QB database guid containing the data</param>
        public static QuickField[] List(Session inSession, DALROTIXGuid inguid)
        {
            QuickField[] rlist;
            String outMessage;

            // A null session is only logged. Execution continues into Query, which then fails and
            // is wrapped as error 1018.
            if (inSession == null)
            {
                outMessage = "QuickField List session is null";
                DALROTIXInfo.CurrentLogger.logError(outMessage);
            }
            try
            {
                // Perform the query
                XmlNodeList returnData = Query(inSession, inguid);

                // Return null if there is no data, otherwise load each row into a new object
                if (returnData != null)
                {
                    rlist = new QuickField[returnData.Count];
                    for (int i = 0; i < returnData.Count; i++)
                    {
                        rlist[i] = new QuickField(returnData[i], inSession, inguid);
                    }
                    return rlist;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "Cannot create a list of fields: ";
                throw new DALROTIXException(1018, errorMessage, ex);
            }

            // Returns null when the query found nothing, not an empty array.
            return null;
        }

        /// <summary>
        /// Return list of data definitions as a datalist, DALROTIXQuickField
        /// </summary>
        /// <param name="inSession">Session the query occurs in</param>
        /// <param name="pDataSet">QB database guid</param>
        public static DALROTIXQuickField DataList(Session inSession, DALROTIXQuickField pDataSet
            , params DALROTIXGuid[] inGuid)
        {
            DALROTIXQuickField outData;
            QuickField[] list;

            try
            {
                if (pDataSet == null) outData = new DALROTIXQuickField();
                else outData = pDataSet;
                // Each guid is queried on its own. A failure on one guid is logged and skipped, so
                // the others still fill the table.
                foreach (DALROTIXGuid guid in inGuid)
                {
                    try
                    {
                        list = QuickField.List(inSession, guid);
                        if (list != null)
                        {
                            foreach (QuickField data in list)
                            {
                                // Writes one row per assignment. For example, a field assigned to
                                // Customer and Vendor gives two rows with the same Name and Owner.
                                for (int i = 0; i < data.Assignment.Length; i++)
                                {
                                    DALROTIXQuickField.FieldDataRow listrow = outData.FieldData.NewFieldDataRow();
                                    listrow.Name = data.FullName;
                                    listrow.Owner = data.ID;
                                    listrow.Type = data.ExtType.ToString();
                                    listrow.ObjectType = data.Assignment[i].ToString();
                                    outData.FieldData.AddFieldDataRow(listrow);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = "QuickField Datalist error on one guid: " + guid.ToString();
                        DALROTIXInfo.CurrentLogger.logError(string.Format("{0}: {1}"
                            , errorMessage, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "Cannot create field datalist: ";
                throw new DALROTIXException(1019, errorMessage, ex);
            }

            return outData;
        }

        /// <summary>
        /// (Static version) Check if a field presenetly exists, if not define the field
        /// </summary>
        /// <param name="inSession">Session the query occurs in</param>
        /// <param name="inGuid">Database GUID to partition data extensions</param>
        /// <param name="fieldName">Name of the field to Add/Define</param>
        /// <param name="fieldType">Field type if value must be defined, not used otherwise</param>
        /// <param name="assignTo">Type of record receiving the value</param>
        /// <param name="outMessage">Output message, identification info</param>
        public static bool Define(Session inSession, DALROTIXGuid inGuid, string fieldName
            , enFieldType fieldType, enObjectType assignTo, out string message)
        {
            message = "";

            QuickField[] data = QuickField.List(inSession,inGuid);
            if (data != null)
            {
                foreach (QuickField test in data)
                {
                    // Names are matched exactly and case-sensitively. A name match alone does not
                    // return; the assignment must also fit.
                    if (test.FullName == fieldName)
                    {
                        if (test.IsType(assignTo)) return true;
                        else if (assignTo == enObjectType.Vendor && test.IsType(enObjectType.Customer))
                        {
                            return test.AddType(assignTo, out message);
                        }
                        else if (assignTo == enObjectType.Customer && test.IsType(enObjectType.Vendor))
                        {
                            return test.AddType(assignTo, out message);
                        }
                    }
                }
            }

            // Reached when no definition has the name, or when it has the name but neither a
            // matching nor a Customer/Vendor assignment. In that second case a new definition with
            // the same name is attempted.
            QuickField doAdd = new QuickField(inSession, inGuid, fieldName, fieldType);
            return doAdd.Add(assignTo, out message);
        }

        /// <summary>
        /// (Static version) Check if a field presenetly exists, if not define the field
        /// </summary>
        /// <param name="fieldName">Name of the field to Add/Define</param>
        /// <param name="assignTo">Type of record receiving the value</param>
        public static bool Define(Session inSession, string fieldName
            , enObjectType assignTo, out string message)
        {
            // Create a custom guid (i.e., QuickBooks version in the Session)
            DALROTIXGuidCustom guid = new DALROTIXGuidCustom();

            // Perform the guid definition test
            return Define(inSession, guid, fieldName, enFieldType.String, assignTo, out message);
        }

        /// <summary>
        /// Check if a field presenetly exists
        /// </summary>
        /// <param name="fieldName">Name of the field to Add/Define</param>
        /// <param name="assignTo">Type of record receiving the value</param>
        public static bool Exists(Session inSession, string fieldName
            , enObjectType assignTo)
        {
            // Create a custom guid (i.e., QuickBooks version in the Session)
            DALROTIXGuidCustom guid = new DALROTIXGuidCustom();

            // Perform the guid definition test
            return Exists(inSession, guid, fieldName, assignTo);
        }

        /// <summary>
        /// Check if a field presenetly exists
        /// </summary>
        /// <param name="inSession">QB Session</param>
        /// <param name="inGuid">Database GUID to partition data extensions</param>
        /// <param name="fieldName">Name of the field to Add/Define</param>
        /// <param name="assignTo">Type of record receiving the value</param>
        public static bool Exists(Session inSession, DALROTIXGuid pGuid, string fieldName
            , enObjectType assignTo)
        {
            QuickField[] array = QuickField.List(inSession, pGuid);
            if (array == null) return false;

            foreach (QuickField query in array)
            {
                // Both the name and the assignment must match. A field with the right name on
                // another object type counts as absent.
                if (query.FullName == fieldName && query.IsType(assignTo)) return true;
            }

            return false;
        }
    }
}
