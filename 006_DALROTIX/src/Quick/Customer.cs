using System;
using System.Collections;
using System.Data;
using System.Xml;
using DALROTIX;

namespace DALROTIX.Quick
{
	/// <summary>
	/// QuickBooks compliant Customer Class
	/// </summary>
	public class Customer : BaseFileObject
	{
		private bool            _hasCreditLimit;
		private DateTime		fldTimeCreated;
		private DateTime		fldTimeModified;
		private string			fldEditSequence;
        private string          fldName;					// Do not localize this variable name
		private bool			fldIsActive;
        private FullNameListID  fldParent;				// Do not localize this variable name
		private int				fldSubLevel;
		private string			fldCompanyName;
		private string			fldSalutation;
		private string			fldFirstName;
		private string			fldMiddleName;
		private string			fldLastName;
		private Address			fldBillAddress;
		private Address			fldShipAddress;
		private string			fldPhone;
		private string			fldAltPhone;
		private string			fldFax;
		private string			fldEmail;
		private string			fldContact;
		private string			fldAltContact;
        private FullNameListID  fldType;				// Do not localize this variable name
        private FullNameListID  fldTerms;				// Do not localize this variable name
        private FullNameListID  fldSalesRep;			// Do not localize this variable name
		private double			fldBalance;
		private double			fldTotalBalance;
        private FullNameListID  fldItemSalesTax;		// Do not localize this variable name
        private FullNameListID  fldSalesTaxCode;		// Do not localize this variable name
		private string			fldResaleNumber;
		private string			fldAccount;
		private double			fldCreditLimit;
        private FullNameListID  fldPreferredPaymentMethod;		// Do not localize this variable name
		private string			fldCreditCardNumber;
		private int				fldCreditCardExpirationMonth;
		private int				fldCreditCardExpirationYear;
		private string			fldCreditCardNameOnCard;
		private string			fldCreditCardAddress;
		private string			fldCreditCardPostalCode;
		private string			fldNotes;
        private FullNameListID  fldPriceLevel;					// Do not localize this variable name

		/// <summary>
		/// Customer constructor
		/// </summary>
		/// <param name="inSession">DALROTIX Class Session</param>
		public Customer(Session inSession) : base("",inSession)
		{
			Clear();
		}

		/// <summary>
		/// Copy Customer Constructor 
		/// </summary>
		/// <param name="inData">XmlNode</param>
		/// <param name="inSession">DALROTIX Class Session</param>
		private Customer(XmlNode inData, Session inSession) : base("", inSession)
		{
			TransferIn(inData);
		}

		/// <summary>
		/// Has credit limit?
		/// </summary>
        public bool HasCreditLimit {
            get { return _hasCreditLimit; }
            set { _hasCreditLimit = value;}
        }

		/// <summary>
		/// Is Active flag flag
		/// </summary>
		public bool IsActive
		{
			get {return fldIsActive;}
			set {fldIsActive=value;}
		}

		/// <summary>
		/// Time Created
		/// </summary>
		public DateTime TimeCreated
		{
			get {return fldTimeCreated;}
		}

		/// <summary>
		/// Time Modified
		/// </summary>
		public DateTime TimeModified
		{
			get {return fldTimeModified;}
		}

		/// <summary>
		/// Edit Sequence
		/// </summary>
		public string EditSequence
		{
			get {return fldEditSequence;}
		}

		/// <summary>
		/// Name (not fullName
		/// </summary>
		public string Name
		{
			get {return fldName;}
			set 
            {
                fldName = value;
            }
		}

		/// <summary>
		/// Customer balance
		/// </summary>
		public double Balance
		{
			get {return fldBalance;}
		}

		/// <summary>
		/// Credit limit
		/// </summary>
		public double CreditLimit
		{
			get {return fldCreditLimit;}
			set 
			{
				fldCreditLimit=value;
				// Setting a non-zero limit turns HasCreditLimit on, but setting 0 never turns it
				// off; use HasCreditLimit to clear it.
				if(value != 0)
				{
					_hasCreditLimit = true;
				}
			}
		}

		/// <summary>
		/// Notes
		/// </summary>
		public string Notes
		{
			get {return fldNotes;}
			set {fldNotes=value;}
		}

		/// <summary>
		/// Full Name of the parent
		/// </summary>
		public string ParentName
		{
			get {return fldParent.FullName;}
			set {fldParent.FullName = value;}
		}

		/// <summary>
		/// QuickBooks unique identifier of the parent
		/// </summary>
		public string ParentID
		{
			get {return fldParent.ListID;}
			set {fldParent.ListID = value;}
		}

		/// <summary>
		/// CompanyName
		/// </summary>
		public string CompanyName
		{
			get {return fldCompanyName;}
			// Longer values are cut to the length given to maxString; here 41 characters.
			set {fldCompanyName = maxString(value, 41);}
		}

		/// <summary>
		/// Salutation (only English version)
		/// May not exceed 15 characters
		/// </summary>
		public string Salutation
		{
			get {return fldSalutation;}
			set {fldSalutation = maxString(value, 15);}
		}

		/// <summary>
		/// First Name
		/// </summary>
		public string FirstName
		{
			get {return fldFirstName;}
			set {fldFirstName = maxString(value, 25);}
		}

		/// <summary>
		/// Middle Name
		/// </summary>
		public string MiddleName
		{
			get {return fldMiddleName;}
			set {fldMiddleName = maxString(value, 5);}
		}

		/// <summary>
		/// Last Name
		/// </summary>
		public string LastName
		{
			get {return fldLastName;}
			set {fldLastName = maxString(value, 25);}
		}

		/// <summary>
		/// Contact
		/// </summary>
		public string Contact
		{
			get {return fldContact;}
			set {fldContact=maxString(value, 41);}
		}

		/// <summary>
		/// Phone
		/// </summary>
		public string Phone
		{
			get {return fldPhone;}
			set {fldPhone = maxString(value, 21);}
		}

		/// <summary>
		/// Alt Phone
		/// </summary>
		public string AltPhone
		{
			get {return fldAltPhone;}
			set {fldAltPhone = maxString(value,21);}
		}

		/// <summary>
		/// Fax
		/// </summary>
		public string Fax
		{
			get {return fldFax;}
			set {fldFax = maxString(value,  21);}
		}

		/// <summary>
		/// Alt Contact
		/// </summary>
		public string AltContact
		{
			get {return fldAltContact;}
			set {fldAltContact=maxString(value,41);}
		}

		/// <summary>
		/// Email Addresz
		/// </summary>
		public string Email
		{
			get {return fldEmail;}
			set {fldEmail = maxString(value, 1023);}
		}

		/// <summary>
		/// Account
		/// </summary>
		public string Account
		{
			get {return fldAccount;}
			set {fldAccount = maxString(value,99);}
		}

		/// <summary>
		/// Billing address
		/// </summary>
		public Address BillAddress
		{
			get {return fldBillAddress;}
			set {fldBillAddress=value;}
		}

		/// <summary>
		/// Shipping Address
		/// </summary>
		public Address ShipAddress
		{
			get {return fldShipAddress;}
			set {fldShipAddress=value;}
		}

		/// <summary>
		/// Name of the Preferred Payment Method
		/// </summary>
		public string PreferredPaymentMethod
		{
			get {return fldPreferredPaymentMethod.FullName;}
			set {fldPreferredPaymentMethod.FullName = value;}
		}

		/// <summary>
		/// Credit Card Number
		/// </summary>
		public string CreditCardNumber
		{
			get {return fldCreditCardNumber;}
			set {fldCreditCardNumber=maxString(value,25);}
		}

		/// <summary>
		/// Credit Card Exp Month
		/// </summary>
		public int CreditCardExpirationMonth
		{
			get {return fldCreditCardExpirationMonth;}
			set 
			{
				// Any month outside 1 to 12, including 0, is stored as 1.
				if(value < 1 || value > 12)
				{
					fldCreditCardExpirationMonth = 1;
				}
				else
				{
					fldCreditCardExpirationMonth = value;
				}
			}
		}

		/// <summary>
		/// Credit Card Exp Year
		/// </summary>
		public int CreditCardExpirationYear
		{
			get {return fldCreditCardExpirationYear;}
			set {fldCreditCardExpirationYear=value;}
		}

		/// <summary>
		/// Credit Card name on card
		/// </summary>
		public string CreditCardNameOnCard
		{
			get {return fldCreditCardNameOnCard;}
			set {fldCreditCardNameOnCard=maxString(value,41);}
		}

		/// <summary>
		/// Credit Card Address
		/// </summary>
		public string CreditCardAddress
		{
			get {return fldCreditCardAddress;}
			set {fldCreditCardAddress=maxString(value,41);}
		}

		/// <summary>
		/// Credit Card Postal Code
		/// </summary>
		public string CreditCardPostalCode
		{
			get {return fldCreditCardPostalCode;}
			set {fldCreditCardPostalCode=maxString(value,41);}
		}

		/// <summary>
		/// Name of the Sales Rep
		/// </summary>
		public string SalesRep
		{
			get {return fldSalesRep.FullName;}
			set {fldSalesRep.FullName = value;}
		}

		/// <summary>
		/// Name of the Terms
		/// </summary>
		public string Terms
		{
			get {return fldTerms.FullName;}
			set {fldTerms.FullName = value;}
		}

		/// <summary>
		/// Name of the CustomerType
		/// </summary>
		public string CustomerType
		{
			get {return fldType.FullName;}
			set {fldType.FullName = value;}
		}

		/// <summary>
		/// Name of the Sales Tax Code
		/// </summary>
		public string SalesTaxCode
		{
			get {return fldSalesTaxCode.FullName;}
			set {fldSalesTaxCode.FullName = value;}
		}

		/// <summary>
		/// Name of the Sales Item Tax
		/// </summary>
		public string ItemSalesTax
		{
			get {return fldItemSalesTax.FullName;}
			set {fldItemSalesTax.FullName = value;}
		}

		/// <summary>
		/// Name of the Price Level
		/// </summary>
		public string PriceLevel
		{
			get {return fldPriceLevel.FullName;}
			set {fldPriceLevel.FullName = value;}
		}

		/// <summary>
		/// Resale Number
		/// </summary>
		public string ResaleNumber
		{
			get {return fldResaleNumber;}
			set {fldResaleNumber=value;}
		}

		/// <summary>
		/// QuickBooks data object type
		/// </summary>
		/// <returns>QuickBooks object type</returns>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.QBAny;
		}

		/// <summary>
		/// Find a customer on the QuickBooks file
		/// </summary>
		/// <param name="inReference">ListID or Customer Name</param>
		/// <returns></returns>
		public virtual bool Find(string inReference)
		{
			// The reference is always matched as a full name, so a ListID passed here is searched
			// as a name.
			return Find(new Filter(enFilterType.FullName, inReference));
		}

		/// <summary>
		/// Updates the QuickBooks Customer record
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool Update(out string message)
		{
			return AddOrUpdate(false, out message);
		}

		/// <summary>
		/// Adds the Customer to the QuickBooks File
		/// </summary>
		/// <param name="customerID">New value for full or non-sublevel</param>
		/// <param name="message"></param>
		/// <returns></returns>
        public bool Add(string customerID,out string message)
		{
			// The name is set directly without truncation; AddOrUpdate combines it with the parent
			// name to form the full name.
			fldName=customerID;
			return AddOrUpdate(true,out message);
		}

		/// <summary>
		/// Return a list of the Customers objects from the filtered list request
		/// </summary>
		/// <param name="inFilter">Filter[]</param>
		/// <returns>Array of Customer object</returns>
        public Customer[] List(params Filter[] inFilter)
		{
			try
			{
				Customer[] rets;
				XmlNodeList nodes = Query(inFilter);
				// A null query result gives null rather than an empty array.
				if (nodes == null) return null;
				rets = new Customer[nodes.Count];
				for(int i = 0; i < nodes.Count; i++)
				{
				    try
				    {
				        // A record that fails to load leaves a null entry in the array, so callers
				        // must allow null elements.
				        rets[i] = new Customer(nodes[i], CurrentSession) ;
				    }
				    catch {}
				}

				return rets;
			}
			catch(Exception e)
			{
				DALROTIXInfo.CurrentLogger.logCritical(e.Message);
				throw new DALROTIXException(3041,"Cannot create a list of Customer records",e);
			}
		}

        /// <summary>
        /// Creates a DALROTIXQuickCustomer DataSet and CustomerName array
        /// </summary>
        /// <param name="resData">out DALROTIXQuickCustomer</param>
        /// <param name="resName">out string[]</param>
        /// <param name="qryFilter">Filter[]</param>
        public void MultiList(out DALROTIXQuickCustomer resData, out string[] resName, params Filter[] qryFilter)
        {
            DALROTIXQuickCustomer custls = new DALROTIXQuickCustomer();
            ArrayList al = new ArrayList();
            int loop = 0;
            try
            {
                Customer[] custarray = List(qryFilter);
                // A null list leaves both outputs empty rather than null.
                if(custarray != null)
                {
                    foreach(Customer c  in custarray)
                    {
                        loop += 1;
                        // loop numbers the rows from 1 in list order.
                        DALROTIXQuickCustomer.CustDataRow custrow = CustomerRow(custls, c, loop);
                        custls.CustData.Rows.Add(custrow);
                        // Names are collected in list order, parallel to the rows added.
                        al.Add(c.FullName);
                    }
                }
                resData = custls;
                resName = (string[])al.ToArray(typeof(string));
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw new DALROTIXException(3042, "Cannot create a Customer MultiList", e);
            }
        }

        /// <summary>
        /// Returns a new DALROTIXQuickCustomer dataset with the filtered list
        /// </summary>
        /// <param name="qryFilter">Filter[]</param>
        /// <returns>New DALROTIXQuickCustom</returns>
        public DALROTIXQuickCustomer DataList(params Filter[] qryFilter)
        {
            DALROTIXQuickCustomer DALROTIXCustomer;
            string[] CustName;
            MultiList(out DALROTIXCustomer, out CustName, qryFilter);
            return DALROTIXCustomer;
        }

		/// <summary>
		/// Returns a list of the full customer names
		/// </summary>
		/// <param name="inFilter">Filter[]</param>
		/// <returns>Sorted of string with the full names</returns>
        public virtual string[] NameList(params Filter[] inFilter)
		{
			return NameListQuery("FullName",null,inFilter);
		}

		/// <summary>
		/// Query Request QBXML Tag
		/// </summary>
		/// <returns>string</returns>
		protected override string QueryRequest()
		{
			return "CustomerQueryRq";
		}

		/// <summary>
		/// Query Response QBXML Tag
		/// </summary>
		/// <returns>string</returns>
		protected override string QueryResponse()
		{
			return "CustomerQueryRs";
		}


		/// <summary>
		/// QuickBooks QBXML Tag String
		/// </summary>
		/// <returns></returns>
		public override enObjectType ObjectType()
		{
			return enObjectType.Customer;
		}

		/// <summary>
		/// Object Class
		/// </summary>
		/// <returns></returns>
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.memlist;
		}

		/// <summary>
		/// Transfer relevant Customer field from XmlNode
		/// </summary>
		/// <param name="inData">XmlNode Data</param>
		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs first so fields absent from the node keep their defaults rather than
			// values from an earlier record.
			Clear();
			originalData = inData;
			// A null or empty node leaves the object cleared, with originalData set to that node.
			if(inData == null) return;
			if(!inData.HasChildNodes) return;

			XmlNodeList nodes = inData.ChildNodes;
			foreach(XmlNode node in nodes)
			{
				try
				{
					if(node.Name.Equals("FullName"))
					{
                        SetName(node.InnerText);
					}
                    else if (node.Name.Equals("Name"))
                    {
                        fldName = node.InnerText;
                    }
					else if(node.Name.Equals("ListID"))
					{
						SetID(node.InnerText);
					}									
					else if(node.Name.Equals("TimeCreated"))
					{
						fldTimeCreated = xmlToDateTime(node.InnerText);
					}				
					else if(node.Name.Equals("TimeModified"))
					{
						fldTimeModified= xmlToDateTime(node.InnerText);
					}				
					else if(node.Name.Equals("EditSequence"))
					{
						fldEditSequence=node.InnerText;
					}				
					else if(node.Name.Equals("IsActive"))
					{
						fldIsActive = xmlToBool(node.InnerText);
					}				
					else if(node.Name.Equals("ParentRef"))
					{
						fldParent= new FullNameListID(node);
					}				
					else if(node.Name.Equals("Sublevel"))
					{
						fldSubLevel=xmlToInt(node.InnerText);
					}				
					else if(node.Name.Equals("CompanyName"))
					{
						// These go through the properties and are truncated to their limits; the
						// fields assigned directly below are stored at full length.
						CompanyName=node.InnerText;
					}				
					else if(node.Name.Equals("FirstName"))
					{
						FirstName=node.InnerText;
					}				
					else if(node.Name.Equals("LastName"))
					{
						LastName=node.InnerText;
					}				
					else if(node.Name.Equals("BillAddress"))
					{
						fldBillAddress= new Address(node);
					}				
					else if(node.Name.Equals("ShipAddress"))
					{
						fldShipAddress = new Address(node);
					}				
					else if(node.Name.Equals("Email"))
					{
						Email=node.InnerText;
					}				
					else if(node.Name.Equals("AccountNumber"))
					{
						Account=node.InnerText;
					}				
					else if(node.Name.Equals("PreferredPaymentMethodRef"))
					{
						fldPreferredPaymentMethod = new FullNameListID(node);
					}				
					else if(node.Name.Equals("Salutation"))
					{
						fldSalutation=node.InnerText;
					}				
					else if(node.Name.Equals("MiddleName"))
					{
						fldMiddleName=node.InnerText;
					}				
					else if(node.Name.Equals("Phone"))
					{
						fldPhone=node.InnerText;
					}				
					else if(node.Name.Equals("AltPhone"))
					{
						fldAltPhone=node.InnerText;
					}				
					else if(node.Name.Equals("Fax"))
					{
						fldFax=node.InnerText;
					}				
					else if(node.Name.Equals("Contact"))
					{
						fldContact=node.InnerText;
					}				
					else if(node.Name.Equals("AltContact"))
					{
						fldAltContact=node.InnerText;
					}				
					else if(node.Name.Equals("ResaleNumber"))
					{
						fldResaleNumber=node.InnerText;
					}				
					else if(node.Name.Equals("Notes"))
					{
						fldNotes=node.InnerText;
					}				
					else if(node.Name.Equals("CustomerTypeRef"))
					{
						fldType = new FullNameListID(node);
					}				
					else if(node.Name.Equals("TermsRef"))
					{
						fldTerms = new FullNameListID(node);
					}				
					else if(node.Name.Equals("SalesRepRef"))
					{
						fldSalesRep = new FullNameListID(node);
					}				
					else if(node.Name.Equals("ItemSalesTaxRef"))
					{
						fldItemSalesTax = new FullNameListID(node);
					}				
					else if(node.Name.Equals("SalesTaxCodeRef"))
					{
						fldSalesTaxCode = new FullNameListID(node);
					}				
					else if(node.Name.Equals("PriceLevelRef"))
					{
						fldPriceLevel = new FullNameListID(node);
					}				
					else if(node.Name.Equals("Balance"))
					{
						fldBalance=xmlToDouble(node.InnerText);
					}				
					else if(node.Name.Equals("TotalBalance"))
					{
						fldTotalBalance=xmlToDouble(node.InnerText);
					}				
					else if(node.Name.Equals("CreditLimit"))
					{
						fldCreditLimit=xmlToDouble(node.InnerText);
						// The presence of a CreditLimit element marks the limit as set, even when
						// its value is 0.
						_hasCreditLimit = true;
					}				
					else if(node.Name.Equals("DataExtRet"))
					{
						// ID is the one set by ListID only when ListID came earlier in the node.
						DataExtTransaction dx = new DataExtTransaction(node,ObjectType(),ID,"");			
						dataExtensions.Add(dx);
					}				
					else if(node.Name.Equals("CreditCardInfo") && node.HasChildNodes)
					{
						XmlNodeList xls = node.ChildNodes;
						foreach(XmlNode xl in xls)
						{
                            try
                            {
                                if (xl.Name.Equals("CreditCardNumber"))
                                {
                                    CreditCardNumber = xl.InnerText;
                                }
                                else if (xl.Name.Equals("ExpirationMonth"))
                                {
                                    CreditCardExpirationMonth = xmlToInt(xl.InnerText);
                                }
                                else if (xl.Name.Equals("ExpirationYear"))
                                {
                                    CreditCardExpirationYear = xmlToInt(xl.InnerText);
                                }
                                else if (xl.Name.Equals("NameOnCard"))
                                {
                                    CreditCardNameOnCard = xl.InnerText;
                                }
                                else if (xl.Name.Equals("CreditCardAddress"))
                                {
                                    CreditCardAddress = xl.InnerText;
                                }
                                else if (xl.Name.Equals("CreditCardPostalCode"))
                                {
                                    CreditCardPostalCode = xl.InnerText;
                                }
                            }
                            catch (Exception) { } // ignore 
						}
                    }
				}
				catch(Exception e)
				{
					DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
			}
		}

		/// <summary>
		/// Clear Customer object fields
		/// </summary>
		protected void Clear()
		{
			base.Clear();			
			IsActive = true;
			// New objects get the current local time until a record is read.
			fldTimeCreated = DateTime.Now;
			fldTimeModified = DateTime.Now;
			fldEditSequence ="";
			Name = "";
			fldParent=new FullNameListID();
			fldSubLevel=0;
			fldCompanyName="";
			fldFirstName="";
			fldLastName="";			
			fldBillAddress = new Address();
			fldShipAddress = new Address();
			fldEmail="";
			fldAccount="";
			fldCreditCardNumber="";
			fldCreditCardExpirationMonth=0;
			fldCreditCardExpirationYear=0;
			fldCreditCardNameOnCard="";
			fldCreditCardAddress="";
			fldCreditCardPostalCode="";
			fldPreferredPaymentMethod=new FullNameListID();
			fldSalutation="";
			fldMiddleName="";
			fldPhone="";
			fldAltPhone="";
			fldFax="";
			fldContact="";
			fldAltContact="";
			fldResaleNumber="";
			fldNotes="";
			fldType=new FullNameListID();
			fldTerms=new FullNameListID();
			fldSalesRep=new FullNameListID();
			fldItemSalesTax=new FullNameListID();
			// Clear resets every field except fldSalutation through fldNotes' neighbours listed
			// here; fldCreditCardExpirationMonth is set to 0 directly, bypassing the property,
			// which would force it to 1.
			fldPriceLevel=new FullNameListID();
			fldSalesTaxCode=new FullNameListID();
			fldBalance=0.0d;
			fldTotalBalance=0.0d;
			fldCreditLimit=0.0d;	
			_hasCreditLimit = false;
		}

		/// <summary>
		/// QuickBooks Query Function with custom version
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			double ver = 1.0d;
			// Canadian sessions query with version 2.0, all others with 1.0.
			if(localSession.IsCanada) ver = 2.0d;
			XmlNodeList rl = base.Query(ver, inFilter);
			return rl;
		}

		/// <summary>
		/// Builds the request and send the request to add or update the data
		/// </summary>
		/// <param name="addIt"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool AddOrUpdate(bool addIt,out string message)
		{
			// The same protocol version 2.0 is passed to Response for both add and modify; which
			// optional fields go out is decided separately by SupportedVersionNo below.
			double		ver;
			XmlDocument docRq;
			XmlElement	docEl;
			XmlDocument docRs;
			XmlNodeList respRq = null;
			string		strRq,strEl,strRs;
			XmlElement	reqCreditCard;
			if (addIt)
			{
				ver = 2.0d;
				strRq="CustomerAddRq";
				strEl="CustomerAdd";
				strRs="CustomerAddRs";
			}
			else
			{
				ver = 2.0d;
				strRq="CustomerModRq";
				strEl="CustomerMod";
				strRs="CustomerModRs";
			}

			try
			{
				docRq = localSession.MakeRequest(strRq,strEl,out docEl);
				if(addIt) 
				{
					// AllowBlanks is turned off only for an add and is always restored to true in
					// the finally block, even when this method returns early or throws.
					localSession.AllowBlanks=false;
					// For a sub-customer the full name is Parent:Name, e.g. parent "Acme" and name
					// "Job1" give "Acme:Job1"; a blank parent name leaves the full name equal to
					// fldName.
					string fullName = fldName;
					if(fldParent != null && hasString(fldParent.FullName))
						fullName = fldParent.FullName + ":" + fldName;
					SetName(fullName);
				}
				else
				{
					localSession.AppendRequest(docRq, docEl,"ListID",ID);
					// Only a null EditSequence stops the update here; Clear sets it to "", so an
					// object that was never read still sends an empty EditSequence.
					if(fldEditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + FullName;
						DALROTIXInfo.CurrentLogger.logInfo(message);
						return false;
					}
					localSession.AppendRequest(docRq, docEl,"EditSequence",fldEditSequence);
				}
				// Name is appended after ListID and EditSequence; the order of AppendRequest calls
				// is the element order in the request, so reordering changes the XML sent.
				localSession.AppendRequest(docRq, docEl,"Name", fldName);
				// On a modify these fields are sent only when the session reports version 3.0 or
				// higher; on an add they are always sent.
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"IsActive",fldIsActive);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"ParentRef",fldParent);

				localSession.AppendRequest(docRq, docEl,"CompanyName",fldCompanyName);
				localSession.AppendRequest(docRq, docEl,"Salutation",fldSalutation);
				localSession.AppendRequest(docRq, docEl,"FirstName",fldFirstName);
				localSession.AppendRequest(docRq, docEl,"MiddleName",fldMiddleName);
				localSession.AppendRequest(docRq, docEl,"LastName",fldLastName);
				localSession.AppendRequest(docRq, docEl,"BillAddress",fldBillAddress);
				localSession.AppendRequest(docRq, docEl,"ShipAddress",fldShipAddress);
				localSession.AppendRequest(docRq, docEl,"Phone",fldPhone);
				localSession.AppendRequest(docRq, docEl,"AltPhone",fldAltPhone);
				localSession.AppendRequest(docRq, docEl,"Fax",fldFax);
				localSession.AppendRequest(docRq, docEl,"Email",fldEmail);
				localSession.AppendRequest(docRq, docEl,"Contact",fldContact);
				localSession.AppendRequest(docRq, docEl,"AltContact",fldAltContact);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"CustomerTypeRef",fldType);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"TermsRef",fldTerms);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"SalesRepRef",fldSalesRep);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"SalesTaxCodeRef",fldSalesTaxCode);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"ItemSalesTaxRef",fldItemSalesTax);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"ResaleNumber",fldResaleNumber);

				localSession.AppendRequest(docRq, docEl,"AccountNumber",fldAccount);
				if(addIt || localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
				{
					// With no credit limit an empty CreditLimit element is still appended; whether
					// it reaches the request depends on the session's AllowBlanks handling.
					if(_hasCreditLimit)
						localSession.AppendRequest(docRq, docEl,"CreditLimit", CCRQConvert.Amount(fldCreditLimit));
					else 
						localSession.AppendRequest(docRq, docEl,"CreditLimit","");
				}
				// Unlike the fields above, this one depends only on the version, so it is left out
				// of an add on a session below 3.0.
				if(localSession.SupportedVersionNo >= 3.0d)					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"PreferredPaymentMethodRef", fldPreferredPaymentMethod);
				// The card block is written only when the stored number is longer than 2
				// characters; expiration month and year are each written only when above 0, so a
				// cleared value of 0 is omitted.
				if(localSession.SupportedVersionNo >= 3.0d && fldCreditCardNumber.Length > 2)	// not supported in version 1.1
				{
					reqCreditCard = docRq.CreateElement("CreditCardInfo");
					docEl.AppendChild(reqCreditCard);
					localSession.AppendRequest(docRq, reqCreditCard,"CreditCardNumber",fldCreditCardNumber);
					if(fldCreditCardExpirationMonth>0)
						localSession.AppendRequest(docRq, reqCreditCard,"ExpirationMonth",(double)fldCreditCardExpirationMonth);
					if(fldCreditCardExpirationYear>0)
						localSession.AppendRequest(docRq, reqCreditCard,"ExpirationYear",(double)fldCreditCardExpirationYear);
					localSession.AppendRequest(docRq, reqCreditCard,"NameOnCard",fldCreditCardNameOnCard);
					localSession.AppendRequest(docRq, reqCreditCard,"CreditCardAddress",fldCreditCardAddress);
					localSession.AppendRequest(docRq, reqCreditCard,"CreditCardPostalCode",fldCreditCardPostalCode);
				}
				if(localSession.SupportedVersionNo >= 3.0d )					// not supported in version 1.1
					localSession.AppendRequest(docRq, docEl,"Notes",fldNotes);
				// PriceLevelRef needs version 4.0 or higher, for both add and modify.
				if(localSession.SupportedVersionNo >= 4.0d )					// not supported below version 4.0
					localSession.AppendRequest(docRq, docEl,"PriceLevelRef",fldPriceLevel);
				// A false result from Response returns false with Response's message; the object
				// is left unchanged and its status is not set.
				if(!localSession.Response(docRq,strRs,FullName,ver,out docRs,out respRq,out message))return false;
			}
			catch(DALROTIXException e)
			{
				string emsg = string.Format("Cannot add/update customer: {0}, {1} ({2})", FullName, e.Message, e.StatusCode);
				DALROTIXInfo.CurrentLogger.logCritical(emsg);
                // Status codes 550 and 510 are logged but not rethrown; control then falls through
                // with respRq still null, so the method reports success without reloading the
                // record.
                if(e.StatusCode != 550 && e.StatusCode != 510)
                {
                    // Status 3180 is mapped to error 3046; every other code except 550 and 510
                    // becomes 3045.
                    if(e.StatusCode == 3180)
                        throw new DALROTIXException(this,3046,emsg,e);
                    throw new DALROTIXException(this,3045,emsg,e);
                }
            }
			catch(Exception e)
			{
				string emsg = string.Format("Cannot add/update customer: {0}, {1}", FullName, e.Message);
				DALROTIXInfo.CurrentLogger.logCritical(emsg);
				throw new DALROTIXException(this,3043,emsg,e);
			}
			finally
			{
				localSession.AllowBlanks = true;
			}
			try
			{
				// The first returned record replaces this object's fields, so ID, EditSequence and
				// the times reflect the stored record after a successful call.
				if(respRq != null && respRq.Count > 0)
				{
					XmlNode resp = respRq.Item(0);
					TransferIn(resp);
				}
			}
			catch(Exception e)
			{
				DALROTIXInfo.CurrentLogger.logCritical(e.Message);
				throw new DALROTIXException(this, 3044, "Cannot add/update customer " + FullName, e);
			}
			message = "";
			// The status is set only after a successful round trip; a later Update needs the
			// EditSequence read back here.
			if(addIt) currentStatus = enUpdateStatus.Added;
			else currentStatus = enUpdateStatus.Modified;

			return true;
		}

		/// <summary>
		/// Returns the class name
		/// </summary>
		/// <returns></returns>
		public override string ClassName()
		{
			return "Customer";
		}

		/// <summary>
		/// Takes the MainNote:SubNote or MainNote:SubNote:SubSubNote payload and 
		/// return the 2 parts to caller.  
		/// </summary>
		/// <param name="fullName"></param>
		/// <param name="customerName"></param>
		/// <param name="project"></param>
		public static void NameSplit(string fullName, out string customerName, out string project)
		{
			customerName = fullName;
			project = "";
			try
			{
				int i = fullName.IndexOf(":");
				// Only the first colon splits: "A:B:C" gives customer "A" and project "B:C"; a
				// leading colon or no colon leaves the whole name as customer and project "".
				if(i>0 && i<fullName.Length+1)
				{
					customerName = fullName.Substring(0,i);
					project = fullName.Substring(i+1);
				}
			}
			catch(Exception){}
		}

        /// <summary>
        /// Returns the data details for a customer
        /// </summary>
        /// <param name="dsExport">DALROTIXQuickData dataset</param>
        /// <param name="workCustomer">Customer to export</param>
        /// <param name="loop"></param>
        /// <returns></returns>
        public static DALROTIXQuickCustomer.CustDataRow CustomerRow(DALROTIXQuickCustomer dsExport, Customer workCustomer, int loop)
        {

            DALROTIXQuickCustomer.CustDataRow cr = dsExport.CustData.NewCustDataRow();

            // If a field fails the error is logged and the partly filled row is still returned.
            try
            {
                // Index is the caller's loop counter, not a position within the table.
                cr.Index = loop;
                cr.CustomerName = workCustomer.FullName;
                cr.IsActive = workCustomer.fldIsActive;
                cr.Name = workCustomer.Name;
                cr.AccountNumber = workCustomer.Account;
                cr.CompanyName = workCustomer.CompanyName;
                cr.CreditCardNumber = workCustomer.CreditCardNumber;
                cr.Email = workCustomer.Email;
                cr.FirstName = workCustomer.FirstName;
                cr.LastName = workCustomer.LastName;
                cr.PreferredPaymentMethod = workCustomer.PreferredPaymentMethod;

                cr.Salutation = workCustomer.fldSalutation;
                cr.MiddleName = workCustomer.fldMiddleName;
                cr.Phone = workCustomer.fldPhone;
                cr.AltPhone = workCustomer.fldAltPhone;
                cr.Fax = workCustomer.fldFax;
                cr.Contact = workCustomer.fldContact;
                cr.AltContact = workCustomer.fldAltContact;
                cr.ResaleNumber = workCustomer.fldResaleNumber;
                cr.Notes = workCustomer.fldNotes;
                cr.CustomerType = workCustomer.fldType.FullName;
                cr.Terms = workCustomer.fldTerms.FullName;
                cr.SalesRep = workCustomer.fldSalesRep.FullName;
                cr.ItemSalesTax = workCustomer.fldItemSalesTax.FullName;
                cr.SalesTaxCode = workCustomer.fldSalesTaxCode.FullName;
                cr.PriceLevel = workCustomer.fldPriceLevel.FullName;

                cr.Balance = workCustomer.fldBalance;
                cr.TotalBalance = workCustomer.fldTotalBalance;
                cr.CreditLimit = workCustomer.fldCreditLimit;
                cr.HasCreditLimit = workCustomer.HasCreditLimit;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return cr;
        }
	}
}
