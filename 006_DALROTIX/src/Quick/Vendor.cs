/*
 * Holds one vendor record from the accounting file reached through a Session and converts it to
 * and from qbXML. Queries go through the base class's Query using the VendorQueryRq and
 * VendorQueryRs element names, and TransferIn parses each returned node into the private fields
 * after Clear has reset them to defaults. Add and Update both run AddOrUpdate, which builds an add
 * or modify request from those fields and sends it through the session. On success it feeds the
 * first returned node back through TransferIn, so ID, EditSequence and timestamps match the file.
 * List, MultiList and DataList turn query results into Vendor objects and then into
 * DALROTIXQuickVendor dataset rows through VendorRow.
 */
namespace DALROTIX.Quick
{
    using System;
    using System.Collections.Generic;

    using System.Xml;
    using DALROTIX;
    using DALROTIX.Quick;

    /// <summary>
    /// A list object (see ObjectClass) whose name and ID live in BaseFileObject and are set through
    /// SetName and SetID; every other vendor value is kept in the fields below.
    /// </summary>
    public class Vendor : BaseFileObject
    {
        #region Data Fields
        
        /// <summary>
        /// Set only by Clear, which uses the local DateTime.Now, and by TransferIn from the file;
        /// they have no public setter and are never sent in a request.
        /// </summary>
        private DateTime fldTimeCreated;
        private DateTime fldTimeModified;
        /// <summary>
        /// Sent back as EditSequence in a modify request; TransferIn refreshes it from the response
        /// after each successful add or update.
        /// </summary>
        private string fldEditSequence;
        private bool fldIsActive;

        private string fldCompanyName;
        private string fldSalutation;
        private string fldFirstName;
        private string fldMiddleName;
        private string fldLastName;
        /// <summary>
        /// Clear gives this a fresh Address, so VendorRow can read its parts without a null check
        /// unless a caller assigns null through VendorAddress.
        /// </summary>
        private Address fldAddress;
        private string fldPhone;
        private string fldAltPhone;
        private string fldFax;
        private string fldEmail;
        private string fldContact;
        private string fldAltContact;
        private string fldNameOnCheck;
        private string fldAccount;

        private string fldNotes;
        /// <summary>
        /// The three FullNameListID references are recreated by Clear, so the Terms, VendorType and
        /// BillingRate properties can read FullName right away.
        /// </summary>
        private FullNameListID fldType;
        private FullNameListID fldTerms;
        private double fldCreditLimit;
        private string fldVendorTaxID;
        private bool fldEligible1099;
        /// <summary>
        /// Read from the file only: it has no setter and AddOrUpdate never appends it.
        /// </summary>
        private double fldBalance;
        private FullNameListID fldBillingRateRef;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Starts an empty vendor with an empty name and the defaults from Clear; give it a name
        /// through Add or fill it by calling Find.
        /// </summary>
        public Vendor(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by List to build one vendor per returned node; TransferIn calls Clear itself, so
        /// this constructor does not call it.
        /// </summary>
        private Vendor(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            TransferIn(inData);
        }

        #endregion

        #region Public Properties

        public bool IsActive
        {
            get { return fldIsActive; }
            set { fldIsActive = value; }
        }

        public bool Eligible1099
        {
            get { return fldEligible1099; }
            set { fldEligible1099 = value; }
        }

        public DateTime TimeCreated
        {
            get { return fldTimeCreated; }
        }

        public DateTime TimeModified
        {
            get { return fldTimeModified; }
        }

        public string EditSequence
        {
            get { return fldEditSequence; }
        }

        public string NameOnCheck
        {
            get { return fldNameOnCheck; }
            // NameOnCheck and VendorTaxID go through DALROTIXConvert.maxString, while the name and
            // contact setters below use BaseFileObject.maxString; each call passes the length
            // limit for that element.
            set { fldNameOnCheck = DALROTIXConvert.maxString(value, 41); }
        }

        public string VendorTaxID
        {
            get { return fldVendorTaxID; }
            set { fldVendorTaxID = DALROTIXConvert.maxString(value, 15); }
        }

        public double Balance
        {
            get { return fldBalance; }
        }

        public double CreditLimit
        {
            get { return fldCreditLimit; }
            set { fldCreditLimit = value; }
        }

        public string Notes
        {
            get { return fldNotes; }
            set { fldNotes = value; }
        }

        public string CompanyName
        {
            get { return fldCompanyName; }
            // TransferIn assigns CompanyName, FirstName, LastName, Email and Account through these
            // setters, so their maxString limits also apply to values read from the file.
            // Salutation, MiddleName, Phone and the other fields are written straight to their
            // fields.
            set { fldCompanyName = BaseFileObject.maxString(value, 41); }
        }

        public string Salutation
        {
            get { return fldSalutation; }
            set { fldSalutation = BaseFileObject.maxString(value, 15); }
        }

        public string FirstName
        {
            get { return fldFirstName; }
            set { fldFirstName = BaseFileObject.maxString(value, 25); }
        }

        public string MiddleName
        {
            get { return fldMiddleName; }
            set { fldMiddleName = BaseFileObject.maxString(value, 5); }
        }

        public string LastName
        {
            get { return fldLastName; }
            set { fldLastName = BaseFileObject.maxString(value, 25); }
        }

        public string Contact
        {
            get { return fldContact; }
            set { fldContact = BaseFileObject.maxString(value, 41); }
        }

        public string Phone
        {
            get { return fldPhone; }
            set { fldPhone = BaseFileObject.maxString(value, 21); }
        }

        public string AltPhone
        {
            get { return fldAltPhone; }
            set { fldAltPhone = BaseFileObject.maxString(value, 21); }
        }

        public string Fax
        {
            get { return fldFax; }
            set { fldFax = BaseFileObject.maxString(value, 21); }
        }

        public string AltContact
        {
            get { return fldAltContact; }
            set { fldAltContact = BaseFileObject.maxString(value, 41); }
        }

        public string Email
        {
            get { return fldEmail; }
            // Email gets the widest limit here, 1023, against 41 for company and contact names.
            set { fldEmail = BaseFileObject.maxString(value, 1023); }
        }

        public string Account
        {
            get { return fldAccount; }
            set { fldAccount = BaseFileObject.maxString(value, 99); }
        }

        public Address VendorAddress
        {
            get { return fldAddress; }
            set { fldAddress = value; }
        }

        public string Terms
        {
            // Reads and writes the FullName of the TermsRef reference; when AddOrUpdate is allowed
            // to send TermsRef, it sends that whole reference.
            get { return fldTerms.FullName; }
            set { fldTerms.FullName = value; }
        }

        public string BillingRate
        {
            get { return fldBillingRateRef.FullName; }
            // Only the billing rate name goes through maxString, with a limit of 31; Terms and
            // VendorType are stored as given.
            set { fldBillingRateRef.FullName = DALROTIXConvert.maxString(value, 31); }
        }

        public string VendorType
        {
            get { return fldType.FullName; }
            set { fldType.FullName = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Searches by ListID rather than by name, building a single ftListID Filter and handing it
        /// to the Filter-based Find overload.
        /// </summary>
        public virtual bool Find(string inReference)
        {
            return Find(
                new Filter(enFilterType.ftListID, inReference));
        }

        /// <summary>
        /// Sends a modify request, so the vendor must already carry its ID and EditSequence,
        /// normally from Find, List or an earlier Add.
        /// </summary>
        public bool Update(out string message)
        {
            return AddOrUpdate(false, out message);
        }

        public bool Add(string vendorID, out string message)
        {
            // Sets the name before building the add request, because AddOrUpdate writes FullName
            // into the Name element.
            SetName(vendorID);
            return AddOrUpdate(true, out message);
        }

        /// <summary>
        /// Returns null when the query gives no node list, and otherwise an array the same length
        /// as the node list.
        /// </summary>
        public Vendor[] List(params Filter[] inFilter)
        {
            try
            {
                Vendor[] vendorList;

                XmlNodeList vendorData = Query(inFilter);
                if (vendorData != null)
                {
                    vendorList = new Vendor[vendorData.Count];

                    for (int loop = 0; loop < vendorData.Count; loop++)
                    {
                        try
                        {
                            // When one node cannot be parsed, its slot in the array stays null and
                            // the loop goes on, so callers may find null entries.
                            vendorList[loop] = new Vendor(vendorData[loop], CurrentSession);
                        }
                        catch
                        {
                            // blank error intentionally - partial lists are acceptable
                        }
                    }
                    return vendorList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logCritical(ex.Message);
                // Any other failure, including one inside Query, is logged as critical and wrapped
                // with status 3800.
                throw new DALROTIXException(3800,
                    "Cannot create a list of Vendor records", ex);
            }
        }

        /// <summary>
        /// Wraps the List-based overload and only turns the name list into an array; rows and names
        /// stay in the same order.
        /// </summary>
        public void MultiList(out DALROTIXQuickVendor resData, out string[] resName, params Filter[] qryFilter)
        {
            List<string> tempName;

            MultiList(out resData, out tempName, qryFilter);
            resName = tempName.ToArray();
        }

        public void MultiList(out DALROTIXQuickVendor resData, 
                                out List<string> resName, 
                                params Filter[] qryFilter)
        {
            // Both outputs are created before the query, so if List returns null the caller still
            // gets an empty dataset and an empty name list, not null.
            resData = new DALROTIXQuickVendor();
            resName = new List<string>();

            int loop = 0;
            try
            {
                Vendor[] tempVendor = List(qryFilter);
                if (tempVendor != null)
                {
                    DALROTIXQuickVendor.VendorDataRow tempRow;

                    foreach (Vendor workVendor in tempVendor)
                    {
                        // The counter is raised before VendorRow is called, so row indexes start
                        // at 1; with three vendors the rows get Index 1, 2 and 3.
                        loop++;
                        tempRow = VendorRow(resData, workVendor, loop);
                        // VendorRow only creates the row from the table, and adding it here puts
                        // it into VendorData.
                        resData.VendorData.Rows.Add(tempRow);
                        resName.Add(workVendor.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logCritical(ex.Message);
                // Failures from List or from building rows are logged and rethrown with status
                // 3801, so a caller receives nothing partly filled.
                throw new DALROTIXException(3801,
                    "Cannot create a Vendor MultiList", ex);
            }
        }

        /// <summary>
        /// Same query as MultiList, keeping only the dataset and dropping the parallel name list.
        /// </summary>
        public DALROTIXQuickVendor DataList(params Filter[] qryFilter)
        {
            DALROTIXQuickVendor resData;
            List<string> resName;

            MultiList(out resData, out resName, qryFilter);
            return resData;
        }

        public virtual string[] NameList(params Filter[] inFilter)
        {
            // Asks the base class for the Name values only, passing null for its second argument.
            return NameListQuery("Name", null, inFilter);
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// The base query logic builds its request from this element name and reads results from
        /// the name returned by QueryResponse.
        /// </summary>
        protected override string QueryRequest()
        {
            return "VendorQueryRq";
        }

        protected override string QueryResponse()
        {
            return "VendorQueryRs";
        }

        /// <summary>
        /// Also passed to each DataExtTransaction that TransferIn creates, so extension data is
        /// tagged with the vendor object type.
        /// </summary>
        public override enObjectType ObjectType()
        {
            return enObjectType.otVendor;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.ocListObject;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Rebuilds the whole object from one returned node: it clears all fields, keeps the node
        /// as originalData and then matches each child element by exact, case-sensitive name.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();
            // originalData is stored before the null and empty checks, so it can be set to null
            // here and the vendor is left with Clear defaults.
            originalData = inData;

            if (inData == null)
            {
                return;
            }
            if (!inData.HasChildNodes)
            {
                return;
            }

            XmlNodeList fieldList = inData.ChildNodes;
            // Any child whose name is not matched below is ignored; any field that never appears
            // keeps its default from Clear.
            foreach (XmlNode fieldItem in fieldList)
            {
                // Each child is parsed inside its own try, so a bad date or number is logged as an
                // error and skipped while the other fields are still read.
                try
                {
                    if (fieldItem.Name.Equals("Name"))
                    {
                        // Name and ListID are stored in the base class through SetName and SetID,
                        // not in a field of this class.
                        SetName(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("ListID"))
                    {
                        SetID(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("TimeCreated"))
                    {
                        // xmlToDateTime, xmlToBool and xmlToDouble in the base class turn the text
                        // into typed values; if one of them throws, that field keeps its default.
                        fldTimeCreated = BaseFileObject.xmlToDateTime(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("TimeModified"))
                    {
                        fldTimeModified = BaseFileObject.xmlToDateTime(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("EditSequence"))
                    {
                        fldEditSequence = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("IsActive"))
                    {
                        fldIsActive = BaseFileObject.xmlToBool(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("CompanyName"))
                    {
                        // Assigned through the property, so the value passes through the
                        // 41-character maxString call.
                        CompanyName = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("Salutation"))
                    {
                        fldSalutation = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("FirstName"))
                    {
                        FirstName = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("MiddleName"))
                    {
                        fldMiddleName = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("LastName"))
                    {
                        LastName = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("VendorAddress"))
                    {
                        // The Address and FullNameListID constructors read their own sub-elements
                        // from the node.
                        fldAddress = new Address(fieldItem);
                    }
                    else if (fieldItem.Name.Equals("Phone"))
                    {
                        fldPhone = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("AltPhone"))
                    {
                        fldAltPhone = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("Fax"))
                    {
                        fldFax = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("Email"))
                    {
                        Email = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("Contact"))
                    {
                        fldContact = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("AltContact"))
                    {
                        fldAltContact = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("NameOnCheck"))
                    {
                        fldNameOnCheck = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("AccountNumber"))
                    {
                        // The file's AccountNumber element maps to the Account property, and
                        // AddOrUpdate writes it back under the same element name.
                        Account = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("Notes"))
                    {
                        fldNotes = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("VendorTypeRef"))
                    {
                        fldType = new FullNameListID(fieldItem);
                    }
                    else if (fieldItem.Name.Equals("TermsRef"))
                    {
                        fldTerms = new FullNameListID(fieldItem);
                    }
                    else if (fieldItem.Name.Equals("CreditLimit"))
                    {
                        fldCreditLimit = BaseFileObject.xmlToDouble(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("VendorTaxIdent"))
                    {
                        fldVendorTaxID = fieldItem.InnerText;
                    }
                    else if (fieldItem.Name.Equals("IsVendorEligibleFor1099"))
                    {
                        fldEligible1099 = BaseFileObject.xmlToBool(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("Balance"))
                    {
                        fldBalance = BaseFileObject.xmlToDouble(fieldItem.InnerText);
                    }
                    else if (fieldItem.Name.Equals("BillingRateRef"))
                    {
                        fldBillingRateRef = new FullNameListID(fieldItem);
                    }
                    else if (fieldItem.Name.Equals("DataExtRet"))
                    {
                        // Uses the ID as it stands when this element is reached, so the right
                        // ListID is used only if the ListID element came earlier among the
                        // children.
                        DataExtTransaction tempData = new DataExtTransaction(
                                                  fieldItem, ObjectType(), ID, "");
                        dataExtensions.Add(tempData);
                    }
                }
                catch (Exception ex)
                {
                    ((BaseLogger)DALROTIXInfo.CurrentLogger).logError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Hides the base Clear, not overrides it: base.Clear runs first, then every vendor field
        /// gets a non-null default, so properties that read FullName or Address parts work on a new
        /// object.
        /// </summary>
        protected void Clear()
        {
            base.Clear();

            // Set through the property, so new vendors start active; AddOrUpdate sends this value
            // as IsActive.
            IsActive = true;

            // Local-time placeholders until TransferIn replaces them with values from the file.
            fldTimeCreated = DateTime.Now;
            fldTimeModified = DateTime.Now;
            fldEditSequence = "";

            fldCompanyName = "";
            fldFirstName = "";
            fldLastName = "";
            fldAddress = new Address();
            fldEmail = "";
            fldAccount = "";
            fldSalutation = "";
            fldMiddleName = "";
            fldPhone = "";
            fldAltPhone = "";
            fldFax = "";
            fldContact = "";
            fldAltContact = "";
            fldNotes = "";
            fldType = new FullNameListID();
            fldTerms = new FullNameListID();
            fldBalance = 0.0d;
            fldCreditLimit = 0.0d;
            fldNameOnCheck = "";
            fldVendorTaxID = "";
            fldEligible1099 = false;
            fldBillingRateRef = new FullNameListID();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds no filter logic of its own: it forwards the caller's filters to the base Query with
        /// the constant 1.0.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            const double addIncludeRetElement = 1.0;
            XmlNodeList foundData = base.Query(addIncludeRetElement,
                                               inFilter);

            return foundData;
        }

        /// <summary>
        /// Builds one add or modify request from the current fields, sends it, and on success
        /// reloads the object from the response. It returns false with a message when the request
        /// cannot go out or is refused, and throws DALROTIXException for other failures.
        /// </summary>
        private bool AddOrUpdate(bool addIt, out string message)
        {
            double supportedQBXML;
            string requestType;
            string requestData;
            string responseData;

            if (addIt)
            {
                // This version number goes to Response with the request: 1.0 for VendorAdd and 6.0
                // for VendorMod.
                supportedQBXML = 1.0;
                requestType = "VendorAddRq";
                requestData = "VendorAdd";
                responseData = "VendorAddRs";
            }
            else
            {
                supportedQBXML = 6.0;
                requestType = "VendorModRq";
                requestData = "VendorMod";
                responseData = "VendorModRs";
            }
            XmlDocument outputXML;
            XmlElement outputRoot;
            XmlDocument responseXML;
            XmlNodeList responseData_nodeList = null;

            try
            {
                // Creates the request document and gives back its root element, to which every
                // AppendRequest call below adds a child, so the order of these calls is the order
                // of the elements.
                outputXML = localSession.MakeRequest(requestType,
                                    requestData,
                                    out outputRoot);

                if (addIt)
                {
                    // AllowBlanks is switched off only while building an add request; the finally
                    // block sets it back to true on every path, including early returns and
                    // exceptions.
                    localSession.AllowBlanks = false;
                }
                else
                {
                    // A modify request names its target by ListID and must carry the EditSequence
                    // the file last returned, so both are appended before any field.
                    localSession.AppendRequest(outputXML, outputRoot,
                        "ListID", ID);

                    if (fldEditSequence == null)
                    {
                        message = "Cannot update: EditSequence is blank for " + FullName;
                        ((BaseLogger)DALROTIXInfo.CurrentLogger).logInfo(message);
                        // Returns before anything is sent; the finally block still restores
                        // AllowBlanks.
                        return false;
                    }

                    localSession.AppendRequest(outputXML, outputRoot,
                        "EditSequence", fldEditSequence);
                }

                localSession.AppendRequest(outputXML, outputRoot,
                                        "Name", FullName);

                // Some elements depend on the session's SupportedVersionNo. On a 2.0 session an
                // update leaves out IsActive, Notes, the type and terms references, CreditLimit,
                // VendorTaxIdent, the 1099 flag and BillingRateRef; an add on the same session
                // leaves out only Notes and BillingRateRef.
                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "IsActive", fldIsActive);
                }

                localSession.AppendRequest(outputXML, outputRoot, "CompanyName", fldCompanyName);
                localSession.AppendRequest(outputXML, outputRoot, "Salutation", fldSalutation);
                localSession.AppendRequest(outputXML, outputRoot, "FirstName", fldFirstName);
                localSession.AppendRequest(outputXML, outputRoot, "MiddleName", fldMiddleName);
                localSession.AppendRequest(outputXML, outputRoot, "LastName", fldLastName);
                localSession.AppendRequest(outputXML, outputRoot, "VendorAddress", fldAddress);
                localSession.AppendRequest(outputXML, outputRoot, "Phone", fldPhone);
                localSession.AppendRequest(outputXML, outputRoot, "AltPhone", fldAltPhone);
                localSession.AppendRequest(outputXML, outputRoot, "Fax", fldFax);
                localSession.AppendRequest(outputXML, outputRoot, "Email", fldEmail);
                localSession.AppendRequest(outputXML, outputRoot, "Contact", fldContact);
                localSession.AppendRequest(outputXML, outputRoot, "AltContact", fldAltContact);
                localSession.AppendRequest(outputXML, outputRoot, "NameOnCheck", fldNameOnCheck);
                localSession.AppendRequest(outputXML, outputRoot, "AccountNumber", fldAccount);

                // Notes is sent only from version 3.0, for adds as well as updates.
                if (localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "Notes", fldNotes);
                }

                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "VendorTypeRef", fldType);
                }

                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "TermsRef", fldTerms);
                }

                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    // CreditLimit is formatted through CCRQConvert.Amount rather than sent as a
                    // raw double.
                    localSession.AppendRequest(outputXML, outputRoot, "CreditLimit", CCRQConvert.Amount(fldCreditLimit));
                }

                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "VendorTaxIdent", fldVendorTaxID);
                }

                if (addIt || localSession.SupportedVersionNo >= 3.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "IsVendorEligibleFor1099", fldEligible1099);
                }

                // BillingRateRef is sent only from version 6.0, whatever the request type.
                if (localSession.SupportedVersionNo >= 6.0)
                {
                    localSession.AppendRequest(outputXML, outputRoot, "BillingRateRef", fldBillingRateRef);
                }

                // Sends the request and checks the reply for the response element named above; if
                // it fails, the message it sets is returned with false and no fields are reloaded.
                if (!localSession.Response(outputXML, 
                                            responseData,
                                            FullName,
                                            supportedQBXML,
                                            out responseXML,
                                            out responseData_nodeList, 
                                            out message))
                {
                    return false;
                }
            }
            catch (DALROTIXException ex)
            {
                string errorMessage = string.Format("Cannot add/update vendor: {0}, {1} ({2})",
                    FullName,
                    ex.Message,
                    ex.StatusCode);
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logCritical(errorMessage);

                // A status of 3180 from the session maps to 3802 and every other session status
                // maps to 3803, so callers can tell these cases apart from the 3804 used for
                // unexpected exceptions.
                if (ex.StatusCode == 3180)
                {
                    throw new DALROTIXException(this, 3802, 
                        errorMessage, 
                        ex);
                }
                else
                {
                    throw new DALROTIXException(this, 3803, 
                        errorMessage, 
                        ex);
                }

            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("Cannot add/update vendor: {0}, {1}",
                    FullName, 
                    ex.Message);
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logCritical(errorMessage);
                throw new DALROTIXException(this, 3804, 
                    errorMessage, 
                    ex);
            }
            finally
            {
                localSession.AllowBlanks = true;
            }

            try
            {
                // Only the first returned node is used; TransferIn clears and reloads everything,
                // which picks up the new ListID after an add and the new EditSequence needed for
                // the next update.
                if ((responseData_nodeList != null) && (responseData_nodeList.Count > 0))
                {
                    XmlNode responseData_Node = responseData_nodeList.Item(0);
                    TransferIn(responseData_Node);
                }
            }
            catch (Exception ex)
            {
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logCritical(ex.Message);
                // A reply that was accepted but could not be parsed is reported with 3805, after
                // the change has already been sent.
                throw new DALROTIXException(this, 3805,
                    "Cannot add/update vendor " + FullName, ex);
            }

            // The out message is set to empty only on success; every failure path above has
            // already set it or thrown.
            message = "";

            if (addIt)
            {
                // currentStatus from the base class records the last successful operation as added
                // or updated.
                currentStatus = enUpdateStatus.usAdded;
            }
            else
            {
                currentStatus = enUpdateStatus.usUpdated;
            }

            return true;
        }
        #endregion
        public override string ClassName() { return "Vendor"; }

        #region Export Generation
        /// <summary>
        /// Static, and the row it returns is created from the dataset's table but not added to it;
        /// MultiList adds it. It reads private fields directly, which C# allows because the vendor
        /// passed in is of the same class.
        /// </summary>
        public static DALROTIXQuickVendor.VendorDataRow VendorRow(
            DALROTIXQuickVendor dsExport,
            Vendor workVendor,
            int loop)
        {
            DALROTIXQuickVendor.VendorDataRow tempRow =
                dsExport.VendorData.NewVendorDataRow();
            // If copying fails partway, the error is logged and the partly filled row is still
            // returned, so its later columns keep the table's defaults.
            try
            {
                tempRow.Index = loop;
                tempRow.VendorName = workVendor.FullName;
                tempRow.ID = workVendor.ID;

                // IsActive, AccountNumber and the name fields come through properties or fields
                // with the same values; the row Index is the 1-based loop count passed in by the
                // caller.
                tempRow.IsActive = workVendor.fldIsActive;
                tempRow.AccountNumber = workVendor.Account;
                tempRow.CompanyName = workVendor.CompanyName;
                tempRow.Email = workVendor.Email;
                tempRow.FirstName = workVendor.FirstName;
                tempRow.LastName = workVendor.LastName;
                tempRow.Salutation = workVendor.fldSalutation;
                tempRow.MiddleName = workVendor.fldMiddleName;

                tempRow.Phone = workVendor.fldPhone;
                tempRow.AltPhone = workVendor.fldAltPhone;
                tempRow.Fax = workVendor.fldFax;
                tempRow.Contact = workVendor.fldContact;
                tempRow.AltContact = workVendor.fldAltContact;
                tempRow.Notes = workVendor.fldNotes;
                // These FullNameListID values are the references set by Clear or TransferIn; only
                // their names are exported, not their ListIDs.
                tempRow.VendorType = workVendor.fldType.FullName;
                tempRow.Terms = workVendor.fldTerms.FullName;
                tempRow.Balance = workVendor.fldBalance;
                tempRow.CreditLimit = workVendor.fldCreditLimit;
                tempRow.BillingRate = workVendor.fldBillingRateRef.FullName;
                tempRow.VendorTaxID = workVendor.fldVendorTaxID;
                tempRow.NameOnCheck = workVendor.fldNameOnCheck;
                tempRow.Eligible1099 = workVendor.fldEligible1099;

                // The address is split into four street lines plus city, state, postal code and
                // country columns.
                tempRow.Address1 = workVendor.fldAddress.Address1;
                tempRow.Address2 = workVendor.fldAddress.Address2;
                tempRow.Address3 = workVendor.fldAddress.Address3;
                tempRow.Address4 = workVendor.fldAddress.Address4;
                tempRow.City = workVendor.fldAddress.City;
                tempRow.State = workVendor.fldAddress.State;
                tempRow.PostalCode = workVendor.fldAddress.PostalCode;
                tempRow.Country = workVendor.fldAddress.Country;
            }
            catch (Exception ex)
            {
                ((BaseLogger)DALROTIXInfo.CurrentLogger).logError(ex.Message);
            }
            return tempRow;
        }
        #endregion
    }
}
