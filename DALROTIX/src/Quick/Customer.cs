/*
 * Represents one customer record that is read from and written to the accounting back end through
 * XML request and response messages, using the query and request helpers of BaseFileObject and
 * Session. Query results become Customer objects through TransferIn, which first resets every
 * field with Clear and then copies each recognised child element; List, SortList and the MultiList
 * overloads all build on Query, and MultiList also turns each customer into a CustData export row
 * through CustomerRow. Add and Update both go through AddOrUpdate, which builds a CustomerAdd or
 * CustomerMod request, chooses fields by the session's supported version, and on success reloads
 * the object from the returned record. Custom field definitions live in one static list shared by
 * every instance and must be set before UpdateCustomFieldDefinitions or CustomerRow can use them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Holds each customer attribute in a private field; most string setters pass input through
	/// maxString with a per-field cap, while reference attributes are kept as FullNameListID
	/// objects pairing a full name with a list ID.
	/// </summary>
	public class Customer : BaseFileObject
	{
		/// <summary>
		/// Parent customer reference; when adding, a non-blank parent full name is joined in front
		/// of Name to form the full name.
		/// </summary>
		private FullNameListID fldParent;
		/// <summary>
		/// Filled only from the Sublevel element in TransferIn and reset to 0 by Clear.
		/// </summary>
		private int fldSubLevel;
		private string fldCompanyName;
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
		private FullNameListID fldType;
		private FullNameListID fldTerms;
		private FullNameListID fldSalesRep;
		private double fldBalance;
		private double fldTotalBalance;
		private FullNameListID fldItemSalesTax;
		private FullNameListID fldSalesTaxCode;
		private string fldAccount;
		/// <summary>
		/// Lets the credit limit be blank rather than a number; HasCreditLimit decides whether
		/// AddOrUpdate sends an amount or an empty CreditLimit element.
		/// </summary>
		private BlankOrNumber _creditLimit;
		private FullNameListID fldPreferredPaymentMethod;
		private string fldCreditCardNumber;
		private int fldCreditCardExpirationMonth;
		private string fldCreditCardNameOnCard;
		private string fldCreditCardAddress;
		private string fldCreditCardPostalCode;
		private FullNameListID fldPriceLevel;
		private FullNameListID _ClassRef;
		private FullNameListID _Currency;
		private FullNameListID _JobTypeRef;

		/// <summary>
		/// Static, so one list is shared by every Customer; it stays null until a
		/// SetCustomFieldDefinitions overload runs, and UpdateCustomFieldDefinitions does nothing
		/// while it is null.
		/// </summary>
		protected static List<ParmletQValue> CustomFieldDefinitions = null;

		/// <summary>
		/// Starts from the defaults set by Clear, ready to be filled in and passed to Add.
		/// </summary>
		public Customer(Session inSession)
		: base("", inSession)
		{
			Clear();
		}

		/// <summary>
		/// Builds a customer from one query result node; List and SortList call this for each
		/// returned record.
		/// </summary>
		private Customer(XmlNode inData, Session inSession)
		: base("", inSession)
		{
			TransferIn(inData);
		}

		public bool HasCreditLimit { get { return _creditLimit.HasValue; } }

		public string Name
		{
			get;
			set;
		}

		public double Balance
		{
			get { return fldBalance; }
		}

		public double CreditLimit
		{
			get
			{
				return _creditLimit.Value;

			}
			set
			{
				_creditLimit.Value = value;
			}

		}

		public string Notes
		{
			get;
			set;
		}

		public string ParentName
		{
			get
			{
				return fldParent.FullName;
			}

			set
			{
				// Replaces the whole reference, so any ListID held before is lost; set ParentName
				// before ParentID, because the reverse order drops the ID just set.
				fldParent = new FullNameListID(value);
			}

		}

		public string ParentID
		{
			get
			{
				return fldParent.ListID;
			}

			set
			{
				// Changes only the ListID of the current reference and keeps its full name.
				fldParent.ListID = value;
			}

		}

		public string CompanyName
		{
			get
			{
				return fldCompanyName;
			}

			set
			{
				// The value goes through maxString with a cap of 41; the other capped setters
				// below follow the same pattern with their own limits, such as 25 for FirstName
				// and 1023 for Email.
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

		public string JobTitle
		{
			get;
			set;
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
				fldEmail = maxString(value, 1023);
			}

		}

		public string Cc
		{
			get;
			set;
		}

		public FullNameListID ClassRef
		{
			get
			{
				// Created on demand because the setter accepts null, so callers such as
				// CustomerRow can read ClassRef.FullName without a null check.
				if (_ClassRef == null)
					_ClassRef = new FullNameListID();
				return _ClassRef;
			}
			set
			{
				_ClassRef = value;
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
				fldAccount = maxString(value, 99);
			}

		}

		public double TotalBalance
		{
			get { return fldTotalBalance; }
		}

		public Address BillAddress
		{
			get;
			set;
		}

		public Address ShipAddress
		{
			get;
			set;
		}

		public string PreferredPaymentMethod
		{
			get
			{
				return fldPreferredPaymentMethod.FullName;
			}

			set
			{
				// Like the other name-based reference setters below, this builds a fresh
				// FullNameListID from the name alone, so no ListID is carried over.
				fldPreferredPaymentMethod = new FullNameListID(value);
			}

		}

		public string CreditCardNumber
		{
			get
			{
				return fldCreditCardNumber;
			}

			set
			{
				fldCreditCardNumber = maxString(value, 25);
			}

		}

		public int CreditCardExpirationMonth
		{
			get
			{
				return fldCreditCardExpirationMonth;
			}

			set
			{
				// Any month outside 1 to 12 is stored as 1; for example 0 and 13 both become 1.
				// Clear writes the field directly to 0, which AddOrUpdate treats as no month.
				if ((value < 1) || (value > 12))
				{
					fldCreditCardExpirationMonth = 1;
				}
				else
				{
					fldCreditCardExpirationMonth = value;
				}
			}

		}

		public int CreditCardExpirationYear
		{
			get;
			set;
		}

		public string CreditCardNameOnCard
		{
			get
			{
				return fldCreditCardNameOnCard;
			}

			set
			{
				fldCreditCardNameOnCard = maxString(value, 41);
			}

		}

		public string CreditCardAddress
		{
			get
			{
				return fldCreditCardAddress;
			}

			set
			{
				fldCreditCardAddress = maxString(value, 41);
			}

		}

		public string CreditCardPostalCode
		{
			get
			{
				return fldCreditCardPostalCode;
			}

			set
			{
				fldCreditCardPostalCode = maxString(value, 41);
			}

		}

		public string SalesRep
		{
			get
			{
				return fldSalesRep.FullName;
			}

			set
			{
				fldSalesRep = new FullNameListID(value);
			}

		}

		public string Terms
		{
			get
			{
				return fldTerms.FullName;
			}

			set
			{
				fldTerms = new FullNameListID(value);
			}

		}

		public string CustomerType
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

		public string SalesTaxCode
		{
			get
			{
				return fldSalesTaxCode.FullName;
			}

			set
			{
				fldSalesTaxCode = new FullNameListID(value);
			}

		}

		public string ItemSalesTax
		{
			get
			{
				return fldItemSalesTax.FullName;
			}

			set
			{
				fldItemSalesTax = new FullNameListID(value);
			}

		}

		public string PriceLevel
		{
			get
			{
				return fldPriceLevel.FullName;
			}

			set
			{
				fldPriceLevel = new FullNameListID(value);
			}

		}

		public string ResaleNumber
		{
			get;
			set;
		}

		public string PreferredDeliveryMethod{
			get;
			set;
		}

		public FullNameListID Currency
		{
			get
			{
				// Created on demand for the same reason as ClassRef, so CustomerRow can read
				// Currency.FullName safely.
				if (_Currency == null)
					_Currency = new FullNameListID();
				return _Currency;
			}
			set
			{
				_Currency = value;
			}
		}

		public string JobStatus
		{
			get;
			set;
		}

		public DateTime JobStartDate{
			get;
			set;
		}

		public DateTime JobProjectedEndDate{
			get;
			set;
		}

		public DateTime JobEndDate{
			get;
			set;
		}
		public string JobDesc{
			get;
			set;
		}

		public FullNameListID JobTypeRef
		{
			get
			{
				// Created on demand for the same reason as ClassRef.
				if (_JobTypeRef == null)
					_JobTypeRef = new FullNameListID();
				return _JobTypeRef;
			}
			set
			{
				_JobTypeRef = value;
			}
		}


		static public void SetCustomFieldDefinitions(CCRQParmCommon inParm)
		{
			// Pulls the customer-type parameters out of the parameter set and also refreshes
			// OrderDetail's definitions from the same set, so one call updates both.
			CustomFieldDefinitions = ParmletQValue.ReportParmList(inParm, enQParmUserType.Customer);
			OrderDetail.SetCustomFieldDefinitions(inParm);
		}

		static public void SetCustomFieldDefinitions(List<ParmletQValue> inList)
		{
			// Replaces the shared list for all instances; unlike the other overload, this does not
			// touch OrderDetail.
			CustomFieldDefinitions = inList;
		}

		static public List<ParmletQValue> GetCustomFieldDefinitions()
		{
			return CustomFieldDefinitions;
		}


		public void ClearID()
		{
			// Blanks the ListID of each of these eight references but keeps their full names, so
			// the references afterwards carry names only.
			fldParent.ListID = "";
			fldPriceLevel.ListID = "";
			fldType.ListID = "";
			fldTerms.ListID = "";
			fldSalesRep.ListID = "";
			fldItemSalesTax.ListID = "";
			fldSalesTaxCode.ListID = "";
			fldPreferredPaymentMethod.ListID = "";

		}


		/// <summary>
		/// Declares the product level this object requires from the back end.
		/// </summary>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}

		public virtual bool Find(string inReference)
		{
			// Searches through the base Find with a FullName filter, so the reference must be the
			// full name, including any parent prefix.
			return Find(new Filter(enFilterType.FullName, inReference));
		}

		public bool Update(out string message)
		{
			// Sends a modify request; ID and EditSequence must come from an earlier load,
			// otherwise AddOrUpdate returns false with a message.
			return AddOrUpdate(false, out message);
		}

		public bool Add(string customerID, out string message)
		{
			// The given ID becomes the short Name; AddOrUpdate then joins the parent's full name
			// in front of it to form the full name.
			Name = customerID;
			return AddOrUpdate(true, out message);
		}

		public Customer[] List(params Filter[] inFilter)
		{
			try
			{
				Customer[] retval;

				// When Query returns null, this method returns null rather than an empty array.
				XmlNodeList shoppingList = Query(inFilter);

				if (shoppingList != null)
				{
					retval = new Customer[shoppingList.Count];

					for (int loop = 0; loop < shoppingList.Count; loop++)
					{
						try
						{
							// A record that fails to build is logged and its slot left null, so
							// the array length always equals the node count.
							retval[loop] = new Customer(shoppingList[loop], CurrentSession);
						}
						catch (Exception ex)
						{
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}

					return retval;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				// Any other failure, including one from Query, is wrapped with code 3041.
				throw new DALROTIXException(3041, "Cannot create a list of Customer records", ex);
			}

		}

		/// <summary>
		/// Rows are numbered from 1 in query order, and resName holds the full names in the same
		/// order as the rows.
		/// </summary>
		public void MultiList(out DALROTIXQuickInvoice resData, out string[] resName, params Filter[] qryFilter)
		{

			DALROTIXQuickInvoice dsExport = new DALROTIXQuickInvoice();
			ArrayList strList = new ArrayList();

			int index = 0;

			try
			{
				Customer[] workList = List(qryFilter);

				if (workList != null)
				{
					DALROTIXQuickInvoice.CustDataRow workRow;
					
					foreach (Customer workDetail in workList)
					{
						index++;
						workRow = CustomerRow(dsExport, workDetail, index);
						dsExport.CustData.Rows.Add(workRow);
						strList.Add(workDetail.FullName);
					}
				}

				resData = dsExport;
				resName = (string[])strList.ToArray(typeof(string));
			}
			catch (Exception ex)
			{
				throw new DALROTIXException(3042,"Cannot create a Customer MultiList",ex);
			}

		}

		/// <summary>
		/// Same as the overload above, but returns the customers keyed by full name; a duplicate
		/// full name makes SortedList.Add throw, and the whole call then fails with code 3042.
		/// </summary>
		public void MultiList(out DALROTIXQuickInvoice resData, out SortedList<string, Customer> resList, params Filter[] qryFilter)
		{

			DALROTIXQuickInvoice dsExport = new DALROTIXQuickInvoice();
			resList = new SortedList<string, Customer>();

			int index = 0;

			try
			{
				Customer[] workList = List(qryFilter);

				if (workList != null)
				{
					DALROTIXQuickInvoice.CustDataRow workRow;
					
					foreach (Customer workDetail in workList)
					{
						index++;
						workRow = CustomerRow(dsExport, workDetail, index);
						dsExport.CustData.Rows.Add(workRow);
						resList.Add(workDetail.FullName,workDetail);
					}
				}

				resData = dsExport;
			}
			catch (Exception ex)
			{
				throw new DALROTIXException(3042,"Cannot create a Customer MultiList",ex);
			}

		}

		public DALROTIXQuickInvoice DataList(params Filter[] qryFilter)
		{
			DALROTIXQuickInvoice qryData;
			string[] qryResult;
            // The names array is built and discarded; only the data set is returned.
            MultiList(out qryData, out qryResult, qryFilter);
			return qryData;
		}

		public virtual string[] NameList(params Filter[] inFilter)
		{
			return NameListQuery("FullName", null, inFilter);
		}

		public SortedList<string, Customer> SortList(params Filter[] inFilter)
		{
			SortedList<string, Customer> dsList = new SortedList<string, Customer>();

			try
			{
				XmlNodeList shoppingList = Query(inFilter);

				if (shoppingList != null)
				{
					for (int loop = 0; loop < shoppingList.Count; loop++)
					{
						try
						{
							Customer shoppingItem;
							shoppingItem = new Customer(shoppingList[loop], CurrentSession);
							// A second record with the same full name throws in Add, is logged and
							// skipped here, so the first one read is kept.
							dsList.Add(shoppingItem.FullName, shoppingItem);
						}
						catch (Exception ex)
						{
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}
				}

				// Returns an empty list, not null, when Query returns null.
				return dsList;
			}
			catch (Exception ex)
			{
				throw new DALROTIXException(3041, "Cannot create a list of Customer records", ex);
			}
		}

		protected override void UpdateCustomFieldDefinitions()
		{
			// Without definitions no custom field maps are set, and earlier maps are left as they
			// were.
			if (CustomFieldDefinitions != null)
			{
				SetCustomFieldMaps(CustomFieldDefinitions.ToArray());
			}
		}

		protected override string QueryRequest()
		{
			return "CustomerQueryRq";
		}

		protected override string QueryResponse()
		{
			return "CustomerQueryRs";
		}

		public override enObjectType ObjectType()
		{
			return enObjectType.Customer;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.List;
		}

		protected override void TransferIn(XmlNode inData)
		{

			// Clear runs first so any element absent from this node leaves its default instead of
			// a value from an earlier load.
			Clear();
			// originalData is stored even when the node is null or has no children.
			originalData = inData;

			if (inData == null)
				return;
			if (!inData.HasChildNodes)
				return;

			XmlNodeList workList = inData.ChildNodes;

			foreach (XmlNode inNode in workList)
			{
				// Each element is handled in its own try, so one bad value is logged and the rest
				// of the record is still read.
				try
				{
					if (inNode.Name.Equals("FullName"))
					{
						// FullName goes to SetName, while the separate Name element sets the short
						// name.
						SetName(inNode.InnerText);
					}
					else if (inNode.Name.Equals("Name"))
					{
						Name = inNode.InnerText;
					}
					else if (inNode.Name.Equals("ListID"))
					{
						SetID(inNode.InnerText);
					}
					else if (inNode.Name.Equals("TimeCreated"))
					{
						TimeCreated = xmlToDateTime(inNode.InnerText);
					}
					else if (inNode.Name.Equals("TimeModified"))
					{
						TimeModified = xmlToDateTime(inNode.InnerText);
					}
					else if (inNode.Name.Equals("EditSequence"))
					{
						EditSequence = inNode.InnerText;
					}
					else if (inNode.Name.Equals("IsActive"))
					{
						IsActive = xmlToBool(inNode.InnerText);
					}
					else if (inNode.Name.Equals("ClassRef"))
					{
						ClassRef = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("ParentRef"))
					{
						fldParent = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("Sublevel"))
					{
						fldSubLevel = xmlToInt(inNode.InnerText);
					}
					else if (inNode.Name.Equals("CompanyName"))
					{
						CompanyName = inNode.InnerText;
					}
					else if (inNode.Name.Equals("FirstName"))
					{
						FirstName = inNode.InnerText;
					}
					else if (inNode.Name.Equals("LastName"))
					{
						LastName = inNode.InnerText;
					}
					else if (inNode.Name.Equals("JobTitle"))
					{
						JobTitle = inNode.InnerText;
					}
					else if (inNode.Name.Equals("BillAddress"))
					{
						BillAddress = new Address(inNode);
					}
					else if (inNode.Name.Equals("ShipAddress"))
					{
						ShipAddress = new Address(inNode);
					}
					else if (inNode.Name.Equals("Email"))
					{
						Email = inNode.InnerText;
					}
					else if (inNode.Name.Equals("Cc"))
					{
						Cc = inNode.InnerText;
					}
					else if (inNode.Name.Equals("AccountNumber"))
					{
						Account = inNode.InnerText;
					}
					else if (inNode.Name.Equals("PreferredPaymentMethodRef"))
					{
						fldPreferredPaymentMethod = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("Salutation"))
					{
						// From here on these fields are assigned directly, so values from the
						// response skip the maxString caps that the setters apply.
						fldSalutation = inNode.InnerText;
					}
					else if (inNode.Name.Equals("MiddleName"))
					{
						fldMiddleName = inNode.InnerText;
					}
					else if (inNode.Name.Equals("Phone"))
					{
						fldPhone = inNode.InnerText;
					}
					else if (inNode.Name.Equals("AltPhone"))
					{
						fldAltPhone = inNode.InnerText;
					}
					else if (inNode.Name.Equals("Fax"))
					{
						fldFax = inNode.InnerText;
					}
					else if (inNode.Name.Equals("Contact"))
					{
						fldContact = inNode.InnerText;
					}
					else if (inNode.Name.Equals("AltContact"))
					{
						fldAltContact = inNode.InnerText;
					}
					else if (inNode.Name.Equals("ResaleNumber"))
					{
						ResaleNumber = inNode.InnerText;
					}
					else if (inNode.Name.Equals("JobStatus"))
					{
						JobStatus = inNode.InnerText;
					}
					else if (inNode.Name.Equals("JobStartDate"))
					{
						JobStartDate = xmlToDateTime(inNode.InnerText);
					}
					else if (inNode.Name.Equals("JobProjectedEndDate"))
					{
						JobProjectedEndDate = xmlToDateTime(inNode.InnerText);
					}
					else if (inNode.Name.Equals("JobEndDate"))
					{
						JobEndDate = xmlToDateTime(inNode.InnerText);
					}
					else if (inNode.Name.Equals("JobDesc"))
					{
						JobDesc = inNode.InnerText;
					}
					else if (inNode.Name.Equals("JobTypeRef"))
					{
						JobTypeRef= new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("Notes"))
					{
						Notes = inNode.InnerText;
					}
					else if (inNode.Name.Equals("CustomerTypeRef"))
					{
						fldType = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("TermsRef"))
					{
						fldTerms = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("SalesRepRef"))
					{
						fldSalesRep = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("ItemSalesTaxRef"))
					{
						fldItemSalesTax = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("SalesTaxCodeRef"))
					{
						fldSalesTaxCode = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("PriceLevelRef"))
					{
						fldPriceLevel = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("PreferredDeliveryMethod"))
					{
						PreferredDeliveryMethod = inNode.InnerText;
					}
					else if (inNode.Name.Equals("CurrencyRef"))
					{
						Currency = new FullNameListID(inNode);
					}
					else if (inNode.Name.Equals("Balance"))
					{
						fldBalance = xmlToDouble(inNode.InnerText);
					}
					else if (inNode.Name.Equals("TotalBalance"))
					{
						fldTotalBalance = xmlToDouble(inNode.InnerText);
					}
					else if (inNode.Name.Equals("CreditLimit"))
					{
						// Goes through the setter, so the value is stored in the BlankOrNumber
						// holder.
						CreditLimit = xmlToDouble(inNode.InnerText);
					}
					else if (inNode.Name.Equals("DataExtRet"))
					{
						// Uses ID, so the extension is tied to the list ID only if the ListID
						// element came earlier in this node.
						DataExtList newData = new DataExtList(inNode, ObjectType(),ID);
						dataExtensions.Add(newData);
					}
					else if (inNode.Name.Equals("CreditCardInfo") && inNode.HasChildNodes)
					{
						// Nested credit card fields; an error in one sub-element is ignored
						// without logging, and the rest are still read.
						XmlNodeList grandChildren = inNode.ChildNodes;
						foreach (XmlNode inSubNode in grandChildren)
						{
							try
							{
								if (inSubNode.Name.Equals("CreditCardNumber"))
								{
									CreditCardNumber = inSubNode.InnerText;
								}
								else if (inSubNode.Name.Equals("ExpirationMonth"))
								{
									// Uses the setter, so a month outside 1 to 12 in the response
									// becomes 1.
									CreditCardExpirationMonth = xmlToInt(inSubNode.InnerText);
								}
								else if (inSubNode.Name.Equals("ExpirationYear"))
								{
									CreditCardExpirationYear = xmlToInt(inSubNode.InnerText);
								}
								else if (inSubNode.Name.Equals("NameOnCard"))
								{
									CreditCardNameOnCard = inSubNode.InnerText;
								}
								else if (inSubNode.Name.Equals("CreditCardAddress"))
								{
									CreditCardAddress = inSubNode.InnerText;
								}
								else if (inSubNode.Name.Equals("CreditCardPostalCode"))
								{
									CreditCardPostalCode = inSubNode.InnerText;
								}
							}
							catch (Exception)
							{
							}
							
						}
					}
				}
				catch (Exception internalException)
				{
					DALROTIXInfo.CurrentLogger.logError(internalException.Message);
				}
			}
		}

		protected void Clear()
		{
			// Base state is reset first, then each customer field gets its empty default.
			base.Clear();

			IsActive = true;
			Name = "";
			fldParent = new FullNameListID();
			fldSubLevel = 0;
			fldCompanyName = "";
			fldFirstName = "";
			fldLastName = "";
			JobTitle="";
			BillAddress = new Address();
			ShipAddress = new Address();
			fldEmail = "";
			fldAccount = "";
			fldCreditCardNumber = "";
			// Written to the field rather than through the setter, which would turn 0 into 1; 0
			// here means no month, and AddOrUpdate then skips it.
			fldCreditCardExpirationMonth = 0;
			CreditCardExpirationYear = 0;
			fldCreditCardNameOnCard = "";
			fldCreditCardAddress = "";
			fldCreditCardPostalCode = "";
			fldPreferredPaymentMethod = new FullNameListID();
			fldSalutation = "";
			fldMiddleName = "";
			fldPhone = "";
			fldAltPhone = "";
			fldFax = "";
			fldContact = "";
			fldAltContact = "";
			ResaleNumber = "";
			Notes = "";

			fldType = new FullNameListID();
			fldTerms = new FullNameListID();
			fldSalesRep = new FullNameListID();
			fldItemSalesTax = new FullNameListID();
			fldPriceLevel = new FullNameListID();
			fldSalesTaxCode = new FullNameListID();
			fldBalance = 0.0;
			fldTotalBalance = 0.0;
			Cc = "";

			// Leaves the credit limit blank, so HasCreditLimit is false until a value is set.
			ClearCreditLimit();
			PreferredDeliveryMethod = "";
			JobStatus ="";
			// A DateTime of zero ticks is the default for each unset job date.
			JobStartDate = new DateTime(0);
			JobProjectedEndDate = new DateTime(0);
			JobEndDate = new DateTime(0);
			JobDesc = "";
			_ClassRef = new FullNameListID();
			_Currency = new FullNameListID();
			_JobTypeRef = new FullNameListID();
		}

		public void ClearCreditLimit()
		{
			_creditLimit = new BlankOrNumber();
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			double minVersion;

			// Canadian sessions query with minimum version 2 and others with 1, the same split
			// PassMinLevel uses.
			if (localSession.IsCanada)
				minVersion = 2;
			else
				minVersion = 1;

			return Query(minVersion, inFilter);
		}

		public override bool PassMinLevel()
		{
			if (CurrentSession.IsCanada)
				return CurrentSession.VersionTest(2);
			else
				return CurrentSession.VersionTest(MinLevel());
		}

		/// <summary>
		/// Minimum version for sessions that are not Canadian; PassMinLevel uses it.
		/// </summary>
		public static double MinLevel()
		{
			return 1;
		}

		private bool AddOrUpdate(bool addIt, out string message)
		{
			double minVersion;
			XmlDocument requestDocument;
			XmlElement containingElement;
			string request;
			string response;
			string target;
			XmlDocument responseDocument;
			XmlNodeList responseData = null;

			// Both branches use minimum version 2; only the request, target and response element
			// names differ.
			if (addIt)
			{
				minVersion = 2;
				request = "CustomerAddRq";
				target = "CustomerAdd";
				response = "CustomerAddRs";
			}
			else
			{
				minVersion = 2;
				request = "CustomerModRq";
				target = "CustomerMod";
				response = "CustomerModRs";
			}

			try
			{
				requestDocument = localSession.MakeRequest(request, target, out containingElement);

				if (addIt)
				{
					// Blanks are not allowed while an add request is built; the finally block
					// below sets AllowBlanks back to true on every exit path.
					localSession.AllowBlanks = false;
					string newName = Name;
					if (fldParent != null)
						if (hasString( fldParent.FullName))
					{
						// For example, parent "Acme" and Name "Job1" give the full name
						// "Acme:Job1", while the Name element below still sends "Job1".
						newName = fldParent.FullName + ":" + Name;
					}

					SetName(newName);

				}
				else
				{
					// A modify request identifies the record by ListID and the EditSequence last
					// read; the null check returns false before any request is sent.
					localSession.AppendRequest(requestDocument, containingElement, "ListID", ID);
					if (EditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + FullName;
						DALROTIXInfo.CurrentLogger.logInfo(message);
						return false;
					}
					localSession.AppendRequest(requestDocument, containingElement, "EditSequence", EditSequence);

				}

				localSession.AppendRequest(requestDocument, containingElement, "Name", Name);

				// Fields guarded by addIt or version 3 are sent on every add, but on a modify only
				// when the session supports version 3 or later.
				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "IsActive", IsActive);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "ParentRef", fldParent);
				}


				localSession.AppendRequest(requestDocument, containingElement, "CompanyName", fldCompanyName);
				localSession.AppendRequest(requestDocument, containingElement, "Salutation", fldSalutation);
				localSession.AppendRequest(requestDocument, containingElement, "FirstName", fldFirstName);
				localSession.AppendRequest(requestDocument, containingElement, "MiddleName", fldMiddleName);
				localSession.AppendRequest(requestDocument, containingElement, "LastName", fldLastName);
				localSession.AppendRequest(requestDocument, containingElement, "BillAddress", BillAddress);
				localSession.AppendRequest(requestDocument, containingElement, "ShipAddress", ShipAddress);
				localSession.AppendRequest(requestDocument, containingElement, "Phone", fldPhone);
				localSession.AppendRequest(requestDocument, containingElement, "AltPhone", fldAltPhone);
				localSession.AppendRequest(requestDocument, containingElement, "Fax", fldFax);
				localSession.AppendRequest(requestDocument, containingElement, "Email", fldEmail);
				localSession.AppendRequest(requestDocument, containingElement, "Contact", fldContact);
				localSession.AppendRequest(requestDocument, containingElement, "AltContact", fldAltContact);

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "CustomerTypeRef", fldType);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "TermsRef", fldTerms);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "SalesRepRef", fldSalesRep);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "SalesTaxCodeRef", fldSalesTaxCode);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "ItemSalesTaxRef", fldItemSalesTax);
				}

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					localSession.AppendRequest(requestDocument, containingElement, "ResaleNumber", ResaleNumber);
				}

				localSession.AppendRequest(requestDocument, containingElement, "AccountNumber", fldAccount);

				if (addIt || localSession.SupportedVersionNo >= 3)
				{
					// With no limit set, an empty CreditLimit element is appended instead of an
					// amount.
					if (HasCreditLimit)
					{
						localSession.AppendRequest(requestDocument, containingElement, "CreditLimit", CCRQConvert.Amount(CreditLimit));
					}
					else
					{
						localSession.AppendRequest(requestDocument, containingElement, "CreditLimit", "");
					}
				}

				// Unlike the blocks above, this and the next two blocks depend on the version
				// alone, so an add on a session below version 3 leaves them out.
				if (localSession.SupportedVersionNo >= 3)
				{
					Session.AppendRequest(requestDocument, containingElement, "PreferredPaymentMethodRef", fldPreferredPaymentMethod);
				}

				if (localSession.SupportedVersionNo >= 3)
				{
					// The card block is sent only when the number is longer than 2 characters;
					// month and year are added only when they are positive.
					if (fldCreditCardNumber.Length > 2)
					{
						XmlElement creditCard = requestDocument.CreateElement("CreditCardInfo");
						containingElement.AppendChild(creditCard);

						localSession.AppendRequest(requestDocument, creditCard, "CreditCardNumber", fldCreditCardNumber);

						if (fldCreditCardExpirationMonth > 0)
						{
							Session.AppendRequest(requestDocument, creditCard, "ExpirationMonth", (double)fldCreditCardExpirationMonth);
						}
						if (CreditCardExpirationYear > 0)
						{
							Session.AppendRequest(requestDocument, creditCard, "ExpirationYear", (double)CreditCardExpirationYear);
						}

						localSession.AppendRequest(requestDocument, creditCard, "NameOnCard", fldCreditCardNameOnCard);
						localSession.AppendRequest(requestDocument, creditCard, "CreditCardAddress", fldCreditCardAddress);
						localSession.AppendRequest(requestDocument, creditCard, "CreditCardPostalCode", fldCreditCardPostalCode);
					}
				}

				if (localSession.SupportedVersionNo >= 3)
				{
					localSession.AppendRequest(requestDocument, containingElement, "Notes", Notes);
				}

				// PriceLevelRef needs version 4 or later for both add and modify.
				if (localSession.SupportedVersionNo >= 4)
				{
					Session.AppendRequest(requestDocument, containingElement, "PriceLevelRef", fldPriceLevel);
				}

				// A false return passes the response message back and skips the reload below.
				if (!localSession.Response(requestDocument, response, FullName, minVersion, out responseDocument, out responseData, out message))
				{
					return false;
				}

			}
			catch (DALROTIXException cex)
			{
				// Statuses 550 and 510 are only logged, after which execution continues to the
				// reload and status update below instead of failing.
				if (cex.StatusCode == 550)
				{
					DALROTIXInfo.CurrentLogger.logError("Not updating customer notes:" + FullName
						+ " " + cex.Message + " " + cex.StatusCode);
				}
				else
				{
					string workMessage = "Cannot add or update customer: " + FullName + ", "
						+ cex.Message + " (" + cex.StatusCode + ")";

					if (cex.StatusCode == 510)
					{
						DALROTIXInfo.CurrentLogger.logCritical(workMessage);
					}
					else if (cex.StatusCode == 3180)
					{
						// Status 3180 is rethrown as 3046 and every other status as 3045, each
						// carrying this customer and the original exception.
						throw new DALROTIXException(this, 3046, workMessage, cex);
					}
					else
					{
						throw new DALROTIXException(this, 3045, workMessage, cex);
					}
				}
			}
			catch (Exception internalException)
			{
				// Exceptions that are not DALROTIXException become code 3043.
				string workMessage = "Cannot add or update customer: " + FullName + ", "
					+ internalException.Message;
				throw new DALROTIXException(this, 3043, workMessage, internalException);
			}
			finally
			{
				// Runs on every exit path, including the early return for a missing EditSequence.
				localSession.AllowBlanks = true;
			}

			try
			{
				if (responseData != null)
				{
					if (responseData.Count > 0)
					{
						XmlNode responseFactor = responseData.Item(0);
						// Reloads from the first returned record so that ID, EditSequence and
						// values set by the back end replace the local ones; because TransferIn
						// calls Clear, fields the response leaves out are reset to their defaults.
						TransferIn(responseFactor);
					}
				}
			}
			catch (Exception internalException)
			{
				throw new DALROTIXException(this, 3044, "Cannot add/update customer " + FullName, internalException);
			}

			message = "";

			// The status records which kind of request succeeded.
			if (addIt)
			{
				currentStatus = enUpdateStatus.Added;
			}
			else
			{
				currentStatus = enUpdateStatus.Changed;
			}

			return true;
		}

		public override string ClassName()
		{
			return "Customer";
		}

		/// <summary>
		/// Fills a new CustData row from one customer, with loop as the 1-based position that
		/// MultiList passes in. Custom fields are copied first; any exception is logged and the
		/// partly filled row is still returned, so MultiList adds it either way.
		/// </summary>
		public static DALROTIXQuickInvoice.CustDataRow CustomerRow(DALROTIXQuickInvoice dsExport, Customer workCustomer, int loop)
		{
			DALROTIXQuickInvoice.CustDataRow workRow = dsExport.CustData.NewCustDataRow();

			try
			{
				workCustomer.UpdateDataRowCustomFields(workRow, GetCustomFieldDefinitions(), enQParmUserType.Customer);

				workRow.Index = loop;
				workRow.CustomerName = workCustomer.FullName;
				workRow.IsActive = workCustomer.IsActive;
				workRow.Class = workCustomer.ClassRef.FullName;
				workRow.Name = workCustomer.Name;
				workRow.AccountNumber = workCustomer.Account;
				workRow.CompanyName = workCustomer.CompanyName;
				workRow.CreditCardNumber = workCustomer.CreditCardNumber;
				workRow.Email = workCustomer.Email;
				workRow.Cc = workCustomer.Cc;
				workRow.FirstName = workCustomer.FirstName;
				workRow.LastName = workCustomer.LastName;
				workRow.JobTitle = workCustomer.JobTitle;

				workRow.PreferredPaymentMethod = workCustomer.PreferredPaymentMethod;
				workRow.Salutation = workCustomer.fldSalutation;
				workRow.MiddleName = workCustomer.fldMiddleName;
				workRow.Phone = workCustomer.fldPhone;
				workRow.AltPhone = workCustomer.fldAltPhone;
				workRow.Fax = workCustomer.fldFax;
				workRow.Contact = workCustomer.fldContact;
				workRow.AltContact = workCustomer.fldAltContact;

				workRow.ResaleNumber = workCustomer.ResaleNumber;
				workRow.Notes = workCustomer.Notes;
				workRow.CustomerType = workCustomer.fldType.FullName;
				workRow.Terms = workCustomer.fldTerms.FullName;
				workRow.SalesRep = workCustomer.fldSalesRep.FullName;

				workRow.ItemSalesTax = workCustomer.fldItemSalesTax.FullName;
				workRow.SalesTaxCode = workCustomer.fldSalesTaxCode.FullName;
				workRow.PriceLevel = workCustomer.fldPriceLevel.FullName;

				workRow.PreferredDeliveryMethod = workCustomer.PreferredDeliveryMethod;
				workRow.Balance = workCustomer.fldBalance;
				workRow.TotalBalance = workCustomer.fldTotalBalance;
				workRow.CreditLimit = workCustomer.CreditLimit;
				workRow.HasCreditLimit = workCustomer.HasCreditLimit;
				Address workAddr;

				// A null address is replaced by an empty one so that Block can still be read.
				if (workCustomer.BillAddress == null)
				{
					workAddr = new Address();
				}
				else
				{
					workAddr = workCustomer.BillAddress;
				}

				workRow.BillAddressBlock = workAddr.Block;

				if (workCustomer.ShipAddress == null)
				{
					workAddr = new Address();
				}
				else
				{
					workAddr = workCustomer.ShipAddress;
				}

				workRow.ShipAddressBlock = workAddr.Block;

				// The Currency and JobTypeRef getters create empty references on demand, so these
				// reads do not fail on null.
				workRow.Currency = workCustomer.Currency.FullName;

				workRow.JobStatus = workCustomer.JobStatus;
				workRow.JobStartDate = workCustomer.JobStartDate;
				workRow.JobProjectedEndDate = workCustomer.JobProjectedEndDate;
				workRow.JobEndDate = workCustomer.JobEndDate;
				workRow.JobDesc = workCustomer.JobDesc;
				workRow.JobType = workCustomer.JobTypeRef.FullName;
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logError(ex.Message);
			}

			return workRow;
		}

	}
}
