/*
 * Represents one vendor record that is exchanged with the accounting session as XML. Each field is
 * kept in a private member, and most setters limit its length. Reads go through Query, and
 * TransferIn turns each returned node into a Vendor, always starting from Clear so that no value
 * from an earlier record survives. List, SortList, MultiList and DataList wrap that path into an
 * array, a name-keyed sorted list or rows of a DALROTIXQuickVendor data set. Writes go from Add or
 * Update into addOrUpdate, which builds a version-dependent VendorAddRq or VendorModRq, sends it
 * and reloads the object from the reply.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DevExpress.Xpo;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Summary description for DALROTIXVendor.
    /// </summary>
    public class Vendor : BaseFileObject
    {
        /// <summary>
        /// Produces an empty vendor, because Clear sets blank strings, new empty references and a
        /// fresh credit-limit holder; set the properties and then call Add.
        /// </summary>
        public Vendor(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by List and SortList for each node of a query reply; TransferIn runs Clear itself
        /// before reading, so no separate reset is needed here.
        /// </summary>
        private Vendor(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            TransferIn(inData);
        }


         public bool HasCreditLimit
        {
             // addOrUpdate uses this flag to choose between sending the formatted amount and
             // sending an empty CreditLimit element.
             get { return _creditLimit.HasValue; }
         }
           
         /// <summary>
         /// Filled by TransferIn from IsVendorEligibleFor1099; addOrUpdate sends it on add, or on
         /// modify only when the session version is at least 3.0.
         /// </summary>
         public bool Eligible1099
        {
            get;
             set;
         }

        public string NameOnCheck
        {
            get
            {
                return fldNameOnCheck;
            }
            set
            {
                // The setter limits the value to 41 through maxString, but TransferIn writes
                // fldNameOnCheck directly, so text read from a reply is kept as received.
                fldNameOnCheck = DALROTIXConvert.maxString(value, 41);
            }
        }
        public string VendorTaxID
        {
            get
            {
                return fldVendorTaxID;
            }
            set
            {
                // Limited to 15 here; TransferIn stores VendorTaxIdent straight into the field
                // without going through this setter.
                fldVendorTaxID = DALROTIXConvert.maxString(value, 15);
            }
        }


        /// <summary>
        /// There is no setter: only TransferIn fills the field from the Balance element, and Clear
        /// resets it to 0.0. addOrUpdate never writes it into a request.
        /// </summary>
        public double Balance
        {
            get
            {
                return fldBalance;
            }
        }

        public double CreditLimit
        {
            get
            {
                // Reads through to the BlankOrNumber holder; check HasCreditLimit first to tell an
                // unset limit from an amount.
                return _creditLimit.Value;
            }
            set
            {
                // Writes into the current holder. ClearCreditLimit is the separate way to replace
                // the holder with a new BlankOrNumber.
                _creditLimit.Value = value;
            }
        }

        /// <summary>
        /// Not length-limited. It is sent in both add and modify requests only when the session
        /// version is at least 3.0.
        /// </summary>
        public string Notes
        {
            get;
            set;
        }

        public string CompanyName
        {
            get
            {
                return fldCompanyName;
            }
            set
            {
                // Each string property below follows this pattern: the getter returns the private
                // field, and the setter passes the value through maxString with that property's
                // limit (41 here) before storing it.
                fldCompanyName = maxString(value, 41);
            }
        }
        public string Salutation
        {
            get
            {
                return fldSalutation;
            }
            set
            {
                // TransferIn assigns fldSalutation directly, so the limit of 15 applies only to
                // values set through this property.
                fldSalutation = maxString(value, 15);
            }
        }
        public string FirstName
        {
            get
            {
                return fldFirstName;
            }
            set
            {
                fldFirstName = maxString(value, 25);
            }
        }
        public string MiddleName
        {
            get
            {
                return fldMiddleName;
            }
            set
            {
                // Like Salutation, MiddleName is read into its field directly by TransferIn, so
                // the limit of 5 applies only to assignments made here.
                fldMiddleName = maxString(value, 5);
            }
        }
        public string LastName
        {
            get
            {
                return fldLastName;
            }
            set
            {
                fldLastName = maxString(value, 25);
            }
        }
        public string Contact
        {
            get
            {
                return fldContact;
            }
            set
            {
                fldContact = maxString(value, 41);
            }
        }
        public string Phone
        {
            get
            {
                return fldPhone;
            }
            set
            {
                // Phone, AltPhone and Fax are all limited to 21 here, but TransferIn stores their
                // reply values straight into the fields.
                fldPhone = maxString(value, 21);
            }
        }
        public string AltPhone
        {
            get
            {
                return fldAltPhone;
            }
            set
            {
                fldAltPhone = maxString(value, 21);
            }
        }
        public string Fax
        {
            get
            {
                return fldFax;
            }
            set
            {
                fldFax = maxString(value, 21);
            }
        }
        public string AltContact
        {
            get
            {
                return fldAltContact;
            }
            set
            {
                fldAltContact = maxString(value, 41);
            }
        }
        public string Email
        {
            get
            {
                return fldEmail;
            }
            set
            {
                // TransferIn goes through this setter, so an Email value read from a reply is also
                // limited to 1023.
                fldEmail = maxString(value, 1023);
            }
        }
        public string Account
        {
            get
            {
                return fldAccount;
            }
            set
            {
                // Maps to the AccountNumber element in both TransferIn and addOrUpdate.
                fldAccount = maxString(value, 99);
            }
        }
        /// <summary>
        /// Clear sets a new empty Address, and TransferIn replaces it with one built from the
        /// VendorAddress node. VendorRow and addOrUpdate read it.
        /// </summary>
        public Address VendorAddress
        {
            get;
            set;
        }
        public string Terms
        {
            get
            {
                // Terms is exposed only by full name. The setter builds a new FullNameListID from
                // the name, replacing any reference read from TermsRef.
                return fldTerms.FullName;
            }
            set
            {
                fldTerms = new FullNameListID(value);
            }
        }
        public string BillingRate
        {
            get { return fldBillingRateRef.FullName; }
            // The billing-rate name is limited to 31 before the reference is built, whereas Terms
            // and VendorType pass the name on unchanged.
            set { fldBillingRateRef = new FullNameListID(DALROTIXConvert.maxString(value, 31)); }
        }
        public string VendorType
        {
            get
            {
                return fldType.FullName;
            }
            set
            {
                fldType = new FullNameListID(value);
            }
        }

        public override enQBProduct QBProductRequired()
        {
            // Reports the Pro product as required for vendor records.
            return enQBProduct.Pro;
        }

        public void ClearID()
        {
            // Blanks only the ListID part of the type, terms and billing-rate references. Their
            // FullName values and the vendor's own ID are left as they are.
            fldType.ListID = "";
            fldTerms.ListID = "";

            fldBillingRateRef.ListID = "";
        }

        /// <summary>Access Method - Find a vendor.</summary>
        /// <param name="inReference">How to find the vendor. (Usually the name of the vendor)</param>
        /// <returns>True  - The vendor was found.<br />
        /// False - The vendor was not found.</returns>
        public virtual bool Find(string inReference)
        {
            // Builds a FullName filter from inReference and hands it to the Find(Filter) overload.
            return Find(new Filter(enFilterType.FullName, inReference));
        }


        //----------------------------------
        //  Send Commands to File
        //----------------------------------
        public bool Update(out string message)
        {
            // Sends a VendorModRq built from the current fields. The object must carry the ID and
            // EditSequence from an earlier read or Add, because addOrUpdate returns false when
            // EditSequence is null.
            return addOrUpdate(false, out message);
        }
        public bool Add(string vendorID, out string message)
        {
            // The name must be set before the request is built, because addOrUpdate appends
            // FullName as the Name element.
            SetName(vendorID);
            return addOrUpdate(true, out message);
        }

        public Vendor[] List(params Filter[] inFilter)
        {
            try
            {
                // A null result from Query is passed on as a null return, not an empty array.
                XmlNodeList result = this.Query(inFilter);

                if (result != null)
                {
                    Vendor[] newList = new Vendor[result.Count];
                    for (int ndx = 0; ndx < result.Count; ndx++)
                    {
                        try
                        {
                            // A node that throws during construction is logged and its slot is
                            // left null. The array length always equals the node count, so callers
                            // must allow for null entries.
                            newList[ndx] = new Vendor(result[ndx], CurrentSession);
                        }
                        catch (Exception e1)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e1.Message);
                        }
                    }
                    return newList;
                }
                return null;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                // Failures outside the per-node loop are logged as critical and rethrown wrapped
                // with status 3800.
                throw (new DALROTIXException(3800, "Cannot create a list of Vendor records", e));
            }
        }

        #region SortList
        /// <summary>
        /// Unlike List, this returns an empty list rather than null when the query yields nothing.
        /// It reports failures with the same code, 3800.
        /// </summary>
        public SortedList<string, Vendor> SortList(params Filter[] inFilter)
        {
            SortedList<string, Vendor> newList = new SortedList<string, Vendor>();
            try
            {
                XmlNodeList result = this.Query(inFilter);

                if (result != null)
                {
                    for (int ndx = 0; ndx < result.Count; ndx++)
                    {
                        try
                        {
                            Vendor customer = new Vendor(result[ndx], CurrentSession);
                            // Keyed by FullName. A second vendor with the same name makes
                            // SortedList.Add throw; the inner catch logs it, so only the first
                            // vendor with that name is kept.
                            newList.Add(customer.FullName, customer);
                        }
                        catch (Exception e1)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e1.Message);
                        }
                    }
                }
                return newList;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw (new DALROTIXException(3800, "Cannot create a list of Vendor records", e));
            }
        }
        #endregion

        #region MultiList
        public void MultiList(out DALROTIXQuickVendor resData, out string[] resName, params Filter[] qryFilter)
        {
            List<string> lstName;
            // Delegates to the List<string> overload and converts the names to an array, keeping
            // their order.
            MultiList(out resData, out lstName, qryFilter);
            resName = lstName.ToArray();
        }

        public void MultiList(out DALROTIXQuickVendor resData, out List<string> resName, params Filter[] qryFilter)
        {
            resData = new DALROTIXQuickVendor();
            resName = new List<string>(); ;
            // The counter is incremented before each row, so the first row gets Index 1.
            // resName[i] is the name of the row whose Index is i + 1.
            int loop = 0;

            try
            {
                // When List returns null, both outputs stay empty, not null.
                Vendor[] result = this.List(qryFilter);

                if (result != null)
                {
                    foreach (Vendor objFile in result)
                    {
                        loop++;
                        // VendorRow only builds the row; it is added to VendorData.Rows here.
                        DALROTIXQuickVendor.VendorDataRow rowData = VendorRow(resData, objFile, loop);
                        resData.VendorData.Rows.Add(rowData);
                        resName.Add(objFile.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                // Exceptions from List, which may already carry 3800, are wrapped again as 3801.
                throw (new DALROTIXException(3801, "Cannot create a Vendor MultiList", e));
            }
        }
        #endregion

        public DALROTIXQuickVendor DataList(params Filter[] qryFilter)
        {
            DALROTIXQuickVendor resData;
            List<string> lstName;
            // Runs the same path as MultiList and discards the name list.
            MultiList(out resData, out lstName, qryFilter);
            return resData;
        }


        //----------------------------------
        //  Access
        //----------------------------------

        /// <summary>Access method - Get a list of names for all the vendors.</summary>
        /// <param name="inFilter">The filters to select the entities to be listed.</param>
        /// <returns>A string[] containing the names of all the entities selected by the filters.</returns>
        public virtual string[] NameList(params Filter[] inFilter)
        {
            // Delegates to the base NameListQuery with the Name tag and null as its second
            // argument.
            return this.NameListQuery(BaseAppDefinitions.xmlTag_Name, null, inFilter);
        }



        //----------------------------------
        //  BaseFileObject overrides
        //----------------------------------
        protected override void UpdateCustomFieldDefinitions()
        {
            // Custom field maps are applied only after SetCustomFieldDefinitions has supplied the
            // static list; otherwise nothing changes.
            if (CustomFieldDefinitions != null)
                this.SetCustomFieldMaps(CustomFieldDefinitions.ToArray());
        }
        protected override string QueryRequest()
        {
            // These request and response element names are what the base class query uses for this
            // record type.
            return "VendorQueryRq";
        }
        protected override string QueryResponse()
        {
            return "VendorQueryRs";
        }
        public override enObjectType ObjectType()
        {
            return enObjectType.Vendor;
        }

        protected override enObjectClass ObjectClass()
        {
            // Vendors are classed as list records, not transactions.
            return enObjectClass.List;
        }


        /// <summary>Transfer a XmlNode to the class fields.</summary>
        /// <param name="inData">The XmlNode containing the data to transfer.</param>
        protected override void TransferIn(XmlNode inData)
        {
            // Clear runs first so that fields absent from the node keep their reset values instead
            // of values from a previous record. originalData is stored even when it is null.
            Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;

            // Children are matched by exact element name, and unrecognised elements are skipped.
            // An exception on one child is logged and the loop continues, so that field keeps its
            // cleared value while the rest still load.
            XmlNodeList childList = inData.ChildNodes;  
            foreach (XmlNode child in childList)
            {
                try
                {
                    if (child.Name.Equals("Name"))
                        SetName(child.InnerText);
                    else if (child.Name.Equals("ListID"))
                        SetID(child.InnerText);
                    else if (child.Name.Equals("TimeCreated"))
                        TimeCreated = xmlToDateTime(child.InnerText);
                    else if (child.Name.Equals("TimeModified"))
                        TimeModified = xmlToDateTime(child.InnerText);
                    else if (child.Name.Equals("EditSequence"))
                        EditSequence = child.InnerText;
                    else if (child.Name.Equals("IsActive"))
                        IsActive = xmlToBool(child.InnerText);
                    else if (child.Name.Equals("CompanyName"))
                        CompanyName = child.InnerText;
                    else if (child.Name.Equals("Salutation"))
                        fldSalutation = child.InnerText;
                    else if (child.Name.Equals("FirstName"))
                        FirstName = child.InnerText;
                    else if (child.Name.Equals("MiddleName"))
                        fldMiddleName = child.InnerText;
                    else if (child.Name.Equals("LastName"))
                        LastName = child.InnerText;
                    else if (child.Name.Equals("VendorAddress"))
                        VendorAddress = new Address(child);
                    else if (child.Name.Equals("Phone"))
                        fldPhone = child.InnerText;
                    else if (child.Name.Equals("AltPhone"))
                        fldAltPhone = child.InnerText;
                    else if (child.Name.Equals("Fax"))
                        fldFax = child.InnerText;
                    else if (child.Name.Equals("Email"))
                        Email = child.InnerText;
                    else if (child.Name.Equals("Contact"))
                        fldContact = child.InnerText;
                    else if (child.Name.Equals("AltContact"))
                        fldAltContact = child.InnerText;
                    else if (child.Name.Equals("NameOnCheck"))
                        fldNameOnCheck = child.InnerText;
                    else if (child.Name.Equals("AccountNumber"))
                        Account = child.InnerText;
                    else if (child.Name.Equals("Notes"))
                        Notes = child.InnerText;
                    else if (child.Name.Equals("VendorTypeRef"))
                        fldType = new FullNameListID(child);
                    else if (child.Name.Equals("TermsRef"))
                        fldTerms = new FullNameListID(child);
                     else if (child.Name.Equals("CreditLimit"))
                     CreditLimit = xmlToDouble(child.InnerText);    
                    else if (child.Name.Equals("VendorTaxIdent"))
                        fldVendorTaxID = child.InnerText;
                    else if (child.Name.Equals("IsVendorEligibleFor1099"))
                        Eligible1099 = xmlToBool(child.InnerText);
                    else if (child.Name.Equals("Balance"))
                        fldBalance = xmlToDouble(child.InnerText);
                    else if (child.Name.Equals("BillingRateRef"))
                        fldBillingRateRef = new FullNameListID(child);
                    else if (child.Name.Equals(BaseAppDefinitions.xmlTag_DataExtRet))
                    {
                        // The extension is tagged with the ID read so far, so it carries the
                        // vendor's ListID only if that element came earlier in the node. Each
                        // DataExtRet child adds one entry.
                        DataExtTransaction dxData = new DataExtTransaction(child, ObjectType(), ID, "") ;
                        this.dataExtensions.Add(dxData);
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
        }

        protected void Clear()
        {
            // Base fields are reset first, then the vendor's own fields.
            base.Clear();

            fldCompanyName = "";

            fldFirstName = "";
            fldLastName = "";

            this.VendorAddress = new Address();
            fldEmail = "";

            fldAccount = "";

            fldSalutation = "";
            fldMiddleName = "";
            fldPhone = "";
            fldAltPhone = "";
            fldFax = "";
            fldContact = "";
            fldAltContact = "";
            Notes = "";
            fldType = new FullNameListID();
            fldTerms = new FullNameListID();
            fldBalance = 0.0;
            // Gives the credit limit a fresh BlankOrNumber instead of setting a number.
            this.ClearCreditLimit();
            fldNameOnCheck = "";
            fldVendorTaxID = "";
            Eligible1099 = false;

            fldBillingRateRef = new FullNameListID();
        }

        public void ClearCreditLimit()
        {
            // addOrUpdate sends an empty CreditLimit element whenever HasCreditLimit is false.
            this._creditLimit = new BlankOrNumber();
        }

        //----------------------------------
        //  Vendor functions
        //----------------------------------


        /// <summary>Can the user read and update this record.</summary>
        /// <returns>True - The user can read and write this. False - The user can not read and write this.</returns>
        public override bool PassMinLevel()
        {
            // Tests the session against MinLevel through VersionTest.
            return CurrentSession.VersionTest(MinLevel());
        }

        /// <summary>Returns the minimum version level required to read and update this record.</summary>
        /// <returns>The minimum level required to read and write this (QBD Pro).</returns>
        public static double MinLevel()
        {
            // Static so that Query can pass it to the base query without needing an instance
            // value.
            return 1.0;
        }

 
        //----------------------------------
        //  System calls
        //----------------------------------
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            XmlNodeList result;
            // Runs the base query with this type's minimum level.
            result = this.Query(Vendor.MinLevel(), inFilter);
            return result;
        }

        /// <summary>
        /// Builds and sends one VendorAddRq or VendorModRq and, on success, reloads this object
        /// from the record that comes back. Returns false with a message when the request cannot be
        /// sent or the reply reports failure. Errors thrown while building or sending are logged
        /// and rethrown as DALROTIXException with code 3802, 3803 or 3804.
        /// </summary>
        private bool addOrUpdate(bool addIt, out string message)
        {
            int requestedLevel;
            XmlDocument outdoc;
            XmlElement request;
            XmlDocument indoc;
            XmlNodeList idList = null;

            string qbType;
            string qbRequestName;
            string qbResponseName;
            // Add uses level 1 and modify uses level 6. requestedLevel is used only in the final
            // Response call.
            if (addIt)
            {
                requestedLevel = 1;
                qbType = "VendorAddRq";
                qbRequestName = "VendorAdd";
                qbResponseName = "VendorAddRs";
            }
            else  // Edit
            {
                requestedLevel = 6;
                qbType = "VendorModRq";
                qbRequestName = "VendorMod";
                qbResponseName = "VendorModRs";
            }
            try
            {
                // MakeRequest returns the document and its request element. Each later
                // AppendRequest adds a child, so the order of these calls sets the element order
                // of the request.
                outdoc = this.localSession.MakeRequest(qbType, qbRequestName, out request);
                // For add, AllowBlanks is turned off while the request is built. The finally block
                // sets it back to true on every exit, including the early return for a missing
                // EditSequence and any exception.
                if (addIt)
                    localSession.AllowBlanks = false;
                else
                {
                    // A modify request starts with ListID and EditSequence, which name the record
                    // and the version of it being changed.
                    localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_ListID, ID);
                    // A null EditSequence stops the method before anything is sent: it returns
                    // false and logs the message.
                    if (EditSequence == null)
                    {
                        message = string.Format("Cannot update: EditSequence is blank for {0}", this.FullName);
                        DALROTIXInfo.CurrentLogger.logInfo(message);
                        return false;
                    }
                    localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_EditSequence, EditSequence);
                }
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_Name, FullName);
                // An add sends the gated fields below, except that Notes needs version 3.0 and
                // BillingRateRef needs 6.0. A modify at version 2.0 omits IsActive, Notes,
                // VendorTypeRef, TermsRef, CreditLimit, VendorTaxIdent and the 1099 flag. At 3.0
                // only BillingRateRef is left out.
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                    Session.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_IsActive, this.IsActive);

                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_CompanyName, fldCompanyName);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_Salutation, fldSalutation);
                localSession.AppendRequest(outdoc, request, "FirstName", fldFirstName);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_MiddleName, fldMiddleName);
                localSession.AppendRequest(outdoc, request, "LastName", fldLastName);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_VendorAddress, this.VendorAddress);
                localSession.AppendRequest(outdoc, request, "Phone", fldPhone);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_AltPhone, fldAltPhone);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_Fax, fldFax);
                localSession.AppendRequest(outdoc, request, "Email", fldEmail);
                localSession.AppendRequest(outdoc, request, "Contact", fldContact);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_AltContact, fldAltContact);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_NameOnCheck, fldNameOnCheck);
                localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_AccountNumber, fldAccount);
                if (localSession.SupportedVersionNo >= 3.0)
                    localSession.AppendRequest(outdoc, request, "Notes", Notes);
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                    Session.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_VendorTypeRef, fldType);
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                    Session.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_TermsRef, fldTerms);
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                {
                    // With a limit, the amount is formatted by CCRQConvert.Amount; without one, an
                    // empty element is appended.
                    if (HasCreditLimit)
                        localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_CreditLimit, CCRQConvert.Amount(CreditLimit));
                    else
                        localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_CreditLimit, "");
                }
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                    localSession.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_VendorTaxIdent, fldVendorTaxID);
                if (addIt || (localSession.SupportedVersionNo >= 3.0))
                    Session.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_IsVendorEligibleFor1099, Eligible1099);

                // BillingRateRef is sent only from version 6.0, for add and modify alike.
                if (localSession.SupportedVersionNo >= 6.0)
                    Session.AppendRequest(outdoc, request, BaseAppDefinitions.xmlTag_BillingRateRef, fldBillingRateRef);
                // Response sends the document and checks the reply. When it returns false, message
                // comes from Response, and the object is neither reloaded nor given a new status.
                if (!localSession.Response(outdoc, qbResponseName, FullName, requestedLevel, out indoc, out idList, out message))
                    return false;
                
            }
            catch (DALROTIXException e)
            {
                // The logged text holds the vendor name, the inner message and its StatusCode.
                string e1 = string.Format("Cannot add or update vendor: {0}, {1} ({2})", this.FullName, e.Message, e.StatusCode);
                DALROTIXInfo.CurrentLogger.logCritical(e1);
                // Status 3180 from the session is reported as 3802. Every other DALROTIXException
                // becomes 3803, and any other exception becomes 3804.
                if (e.StatusCode == 3180)
                    throw (new DALROTIXException(this, 3802, e1, e));
                throw (new DALROTIXException(this, 3803, e1, e));
            }
            catch (Exception e)
            {
                // Any other exception is logged without a status code and wrapped as 3804.
                string e1 = string.Format("Cannot add or update vendor: {0}, {1}", this.FullName, e.Message);
                DALROTIXInfo.CurrentLogger.logCritical(e1);
                throw (new DALROTIXException(this, 3804, e1, e));
            }
            finally
            {
                // Restores the default so that later requests built on the same session allow
                // blanks again.
                localSession.AllowBlanks = true;
            }

            try
            {
                 // Only the first returned record is loaded. If none comes back, the fields stay
                 // as they were sent. A failure while loading is wrapped as 3805, even though
                 // Response has already reported success.
                 if (idList != null)
                 {
                     if (idList.Count > 0)
                     {
                         XmlNode idRet = idList.Item(0);
                         TransferIn(idRet);
                     }
                 }
             }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw (new DALROTIXException(this, 3805, string.Format("Cannot add/update vendor {0}", this.FullName), e));
            }

            // Reached only after a successful reply; the message is cleared and the status records
            // whether the record was added or changed.
            message = "";
            if (addIt)
                currentStatus = enUpdateStatus.Added;
            else
                currentStatus = enUpdateStatus.Changed;
            return true;
        }

        #region BaseFileObject implementation
        public override string ClassName()
        {
            // The class name reported to BaseFileObject.
            return "Vendor";
        }
        #endregion


        #region Fields
        /// <summary>
        /// Read by the CompanyName property and VendorRow, written by Clear, TransferIn and the
        /// property setter.
        /// </summary>
        private string fldCompanyName;

        // All records ===============================================
        private string fldSalutation;
        private string fldFirstName;
        private string fldMiddleName;
        private string fldLastName;
        private string fldPhone;
        private string fldAltPhone;
        private string fldFax;
        private string fldEmail;
        private string fldContact;
        private string fldAltContact;
        private string fldNameOnCheck;
        private string fldAccount;
        /// <summary>
        /// The type, terms and billing-rate references are exposed through their FullName; ClearID
        /// blanks their ListID.
        /// </summary>
        private FullNameListID fldType;       // Refers List 4.15 Vendor Type
        private FullNameListID fldTerms;      // Refers List 4.21 Terms 
        /// <summary>
        /// BlankOrNumber lets an unset limit be told apart from a number through HasValue.
        /// </summary>
        private BlankOrNumber _creditLimit;
        private string fldVendorTaxID;
        /// <summary>
        /// Set only from the Balance element of a reply; no request ever sends it.
        /// </summary>
        private double fldBalance;

        /// <summary>
        /// Included in requests only when the session version is 6.0 or higher.
        /// </summary>
        private FullNameListID fldBillingRateRef;
        #endregion Fields

        #region ParmLists
 
        /// <summary>
        /// Static, so one list is shared by every Vendor. It stays null until one of the setters
        /// below is called.
        /// </summary>
        protected static List<ParmletQValue> CustomFieldDefinitions;


        public static void SetCustomFieldDefinitions(CCRQParmCommon inParm)
        {
            // Builds the list from the parameters for the Vendor user type and also sets
            // OrderDetail's definitions from the same parameters. The List overload sets only
            // Vendor's.
            CustomFieldDefinitions = ParmletQValue.ReportParmList(inParm, enQParmUserType.Vendor);
            OrderDetail.SetCustomFieldDefinitions(inParm);
        }

        public static void SetCustomFieldDefinitions(List<ParmletQValue> inList)
        {
            // Stores the caller's list reference itself, so later changes the caller makes to that
            // list are seen here.
            CustomFieldDefinitions = inList;
        }
        public static List<ParmletQValue> GetCustomFieldDefinitions()
        {
            return CustomFieldDefinitions;
        }
        #endregion


        /// <summary>Makes a datarow out of the data item for inserting.</summary>
        public static DALROTIXQuickVendor.VendorDataRow VendorRow(DALROTIXQuickVendor dsExport, Vendor workVendor, int loop)
        {
            // NewVendorDataRow creates a row with the table's columns without adding it, and the
            // caller adds it. If filling throws, the error is logged and the row is returned with
            // whatever columns were already set.
            DALROTIXQuickVendor.VendorDataRow rowData = dsExport.VendorData.NewVendorDataRow();

            try
            {
                // Index is the caller's 1-based counter. Being in the same class, this static
                // method reads several private fields directly.
                rowData.Index = loop;
                rowData.VendorName = workVendor.FullName;
                rowData.ID = workVendor.ID;
                rowData.IsActive = workVendor.IsActive;
                rowData.AccountNumber = workVendor.Account;
                rowData.CompanyName = workVendor.CompanyName;
                rowData.Email = workVendor.Email;
                rowData.FirstName = workVendor.FirstName;
                rowData.LastName = workVendor.LastName;
                rowData.Salutation = workVendor.fldSalutation;
                rowData.MiddleName = workVendor.fldMiddleName;
                rowData.Phone = workVendor.fldPhone;
                rowData.AltPhone = workVendor.fldAltPhone;
                rowData.Fax = workVendor.fldFax;
                rowData.Contact = workVendor.fldContact;
                rowData.AltContact = workVendor.fldAltContact;
                rowData.Notes = workVendor.Notes;
                rowData.VendorType = workVendor.fldType.FullName;
                rowData.Terms = workVendor.fldTerms.FullName;
                rowData.Balance = workVendor.fldBalance;
                rowData.CreditLimit = workVendor.CreditLimit;
                rowData.BillingRate = workVendor.fldBillingRateRef.FullName;
                rowData.VendorTaxID = workVendor.fldVendorTaxID;
                rowData.NameOnCheck = workVendor.fldNameOnCheck;
                rowData.Eligible1099 = workVendor.Eligible1099;

                // The address is split across eight columns, one per Address part.
                rowData.Address1 = workVendor.VendorAddress.Address1;
                rowData.Address2 = workVendor.VendorAddress.Address2;
                rowData.Address3 = workVendor.VendorAddress.Address3;
                rowData.Address4 = workVendor.VendorAddress.Address4;
                rowData.City = workVendor.VendorAddress.City;
                rowData.State = workVendor.VendorAddress.State;
                rowData.PostalCode = workVendor.VendorAddress.PostalCode;
                rowData.Country = workVendor.VendorAddress.Country;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return rowData;
        }

    }
}
