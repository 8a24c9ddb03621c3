/*
 * Holds a read-only snapshot of the company file's preferences taken from a PreferencesQueryRs
 * response node. TransferIn first calls Clear to reset the fields to defaults and stores the node,
 * then walks each top-level preference group by element name and copies the child values it
 * recognizes, converting text with the inherited xmlToBool, xmlToInt, xmlToDouble and
 * xmlToDateTime helpers; unrecognized elements are ignored. Reference elements become
 * FullNameListID objects and are exposed only through their FullName. MinLevel pins the object to
 * SDK level 1.1, and both Query and PassMinLevel go through it.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for QBPreference.
	/// </summary>
	public class QBPreference : BaseFileObject
	{
		#region fields
		/// <summary>
		/// Each field is filled only by TransferIn from one child element of a preference group, or
		/// reset by Clear; nothing outside the class can set it, because the matching properties
		/// below have getters only.
		/// </summary>
		private bool _IsUsingAccountNumbers;
		private bool _IsRequiringAccounts;
		private bool _IsUsingClassTracking;
		/// <summary>
		/// Kept as the raw element text with no conversion, as are the other string fields; an
		/// absent element leaves the empty string set by Clear.
		/// </summary>
		private string _AssignClassesTo;
		private bool _IsUsingAuditTrail;
		private bool _IsAssigningJournalEntryNumbers;
		/// <summary>
		/// Reads back as Filter.OldestDate() when the response has no ClosingDate element, because
		/// Clear sets it so.
		/// </summary>
		private DateTime _ClosingDate;

		private double _AnnualInterestRate;
		private double _MinFinanceCharge;
		private int _GracePeriod;
		/// <summary>
		/// Clear replaces this with an empty FullNameListID, so FinanceChargeAccountName has an
		/// instance to read even when FinanceChargeAccountRef is missing; the same holds for every
		/// FullNameListID field here.
		/// </summary>
		private FullNameListID _FinanceChargeAccount;
		private bool _IsAssessingForOverdueCharges;
		private string _CalculateChargesFrom;
		private bool _IsMarkedToBePrinted;

		private bool _IsUsingEstimates;
		private bool _IsUsingProgressInvoicing;
		/// <summary>
		/// Stored as the inverse of the IsPrintingItemsWithZeroAmounts element: a response value of
		/// true gives false here, and an absent element leaves the false set by Clear.
		/// </summary>
		private bool _DontPrintItemsWithZeroAmounts;

		private bool _IsMultiCurrencyOn;
		private FullNameListID _HomeCurrency;

		private bool _IsMultiLocationInventoryAvailable;
		private bool _IsMultiLocationInventoryEnabled;

		private bool _IsUsingInventory;
		private int _DaysBillsAreDue;
		private bool _IsAutomaticallyUsingDiscounts;
		/// <summary>
		/// Filled from the DefaultDiscountAccountRef element of PurchasesAndVendorsPreferences.
		/// </summary>
		private FullNameListID _DefaultDscountAccount;

		private string _AgingReportBasis;
		private string _SummaryReportBasis;

		private FullNameListID _DefaultShipMethod;
		private string _DefaultFOB;
		private double _DefaultMarkup;
		private bool _IsTrackingReimbursedExpensesAsIncome;
		private bool _IsAutoApplyingPayments;

		private bool _IsUsingPriceLevels;
		private bool _IsRoundingSalesPriceUp;
	
		/// <summary>
		/// No response element sets this; TransferIn derives it after parsing from whether the
		/// default item sales tax name is non-blank.
		/// </summary>
		private bool _SalesTaxEnabled;
		private FullNameListID _DefaultItemSalesTax;
		private string _PaySalesTax;
		private FullNameListID _DefaultTaxableSalesTaxCode;
		private FullNameListID _DefaultNonTaxableSalesTaxCode;
		private bool _IsUsingVendorTaxCode;
		private bool _IsUsingCustomerTaxCode;
		private bool _IsUsingAmountsIncludeTax;

		private string _FirstDayOfWeek;

		private bool _IsAutomaticLoginAllowed;
		private string _AutomaticLoginUserName;
		private bool _IsPersonalDataAccessAllowed;

		private bool _EnhancedInventoryReceivingEnabled;
		/// <summary>
		/// These two come from the single IsTrackingSerialOrLotNumber element, so each occurrence
		/// of it sets at most one of them; any text other than LotNumber or SerialNumber leaves
		/// both false.
		/// </summary>
		private bool _IsTrackingSerialNumber;
		private bool _IsTrackingLotNumber;
		private bool _IsTrackingOnSalesTransactionsEnabled;
		private bool _IsTrackingOnPurchaseTransactionsEnabled;
		private bool _IsTrackingOnInventoryAdjustmentEnabled;
		private bool _IsTrackingOnBuildAssemblyEnabled;
		private bool _IsFIFOEnabled;
		/// <summary>
		/// Filled from FIFOEffectiveDate and, like ClosingDate, defaults to Filter.OldestDate().
		/// </summary>
		private DateTime _FIFODate;
		/// <summary>
		/// Filled from the IsRSBEnabled element.
		/// </summary>
		private bool _IsRowShelfBinEnabled;
		private bool _IsBarcodeEnabled;


		#endregion fields

		#region properties
		/// <summary>
		/// Every property is get-only and returns its backing field, or that field's FullName for
		/// reference values, so results change only when Clear or TransferIn runs.
		/// </summary>
		public bool IsUsingAccountNumbers{ get { return _IsUsingAccountNumbers; } }
		public bool IsRequiringAccounts{ get { return _IsRequiringAccounts; } }
		public bool IsUsingClassTracking{ get { return _IsUsingClassTracking; } }
		public string AssignClassesTo{ get { return _AssignClassesTo; } }
		public bool IsUsingAuditTrail{ get { return _IsUsingAuditTrail; } }
		public bool IsAssigningJournalEntryNumbers{ get { return _IsAssigningJournalEntryNumbers; } }
		public DateTime ClosingDate{ get { return _ClosingDate; } }

		public double AnnualInterestRate{ get { return _AnnualInterestRate; } }
		public double MinFinanceCharge{ get { return _MinFinanceCharge; } }
		public int GracePeriod{ get { return _GracePeriod; } }
		/// <summary>
		/// Returns the FullName of the stored reference; when FinanceChargeAccountRef was absent it
		/// is read from the empty FullNameListID that Clear created.
		/// </summary>
		public string FinanceChargeAccountName{ get { return _FinanceChargeAccount.FullName; } }
		public bool IsAssessingForOverdueCharges{ get { return _IsAssessingForOverdueCharges; } }
		public string CalculateChargesFrom{ get { return _CalculateChargesFrom; } }
		public bool IsMarkedToBePrinted{ get { return _IsMarkedToBePrinted; } }

		public bool IsUsingEstimates{ get { return _IsUsingEstimates; } }
		public bool IsUsingProgressInvoicing{ get { return _IsUsingProgressInvoicing; } }
		public bool DontPrintItemsWithZeroAmounts{ get { return _DontPrintItemsWithZeroAmounts; } }

		public bool IsMultiCurrencyOn{ get { return _IsMultiCurrencyOn; } }
		public string HomeCurrencyName{ get { return _HomeCurrency.FullName; } }

		public bool IsMultiLocationInventoryAvailable{ get { return _IsMultiLocationInventoryAvailable; } }
		public bool IsMultiLocationInventoryEnabled{ get { return _IsMultiLocationInventoryEnabled; } }

		public bool IsUsingInventory{ get { return _IsUsingInventory; } }
		public int DaysBillsAreDue{ get { return _DaysBillsAreDue; } }
		public bool IsAutomaticallyUsingDiscounts{ get { return _IsAutomaticallyUsingDiscounts; } }
		public string DefaultDscountAccountName{ get { return _DefaultDscountAccount.FullName; } }

		public string AgingReportBasis{ get { return _AgingReportBasis; } }
		public string SummaryReportBasis{ get { return _SummaryReportBasis; } }

		public string DefaultShipMethodName{ get { return _DefaultShipMethod.FullName; } }
		public string DefaultFOB{ get { return _DefaultFOB; } }
		public double DefaultMarkup{ get { return _DefaultMarkup; } }
		public bool IsTrackingReimbursedExpensesAsIncome{ get { return _IsTrackingReimbursedExpensesAsIncome; } }
		public bool IsAutoApplyingPayments{ get { return _IsAutoApplyingPayments; } }

		public bool IsUsingPriceLevels{ get { return _IsUsingPriceLevels; } }
		public bool IsRoundingSalesPriceUp{ get { return _IsRoundingSalesPriceUp; } }
	
		public bool SalesTaxEnabled{ get { return _SalesTaxEnabled; } }
		public string DefaultItemSalesTaxName{ get { return _DefaultItemSalesTax.FullName; } }
		public string PaySalesTax{ get { return _PaySalesTax; } }
		public string DefaultTaxableSalesTaxCodeName{ get { return _DefaultTaxableSalesTaxCode.FullName; } }
		public string DefaultNonTaxableSalesTaxCodeName{ get { return _DefaultNonTaxableSalesTaxCode.FullName; } }
		public bool IsUsingVendorTaxCode{ get { return _IsUsingVendorTaxCode; } }
		public bool IsUsingCustomerTaxCode{ get { return _IsUsingCustomerTaxCode; } }
		public bool IsUsingAmountsIncludeTax{ get { return _IsUsingAmountsIncludeTax; } }

		public string FirstDayOfWeek{ get { return _FirstDayOfWeek; } }

		public bool IsAutomaticLoginAllowed{ get { return _IsAutomaticLoginAllowed; } }
		public string AutomaticLoginUserName{ get { return _AutomaticLoginUserName; } }
		public bool IsPersonalDataAccessAllowed{ get { return _IsPersonalDataAccessAllowed; } }

		public bool IsEnhancedInventoryReceivingEnabled{ get { return _EnhancedInventoryReceivingEnabled; } }
		public bool IsTrackingSerialNumber{ get { return _IsTrackingSerialNumber; } }
		public bool IsTrackingLotNumber{ get { return _IsTrackingLotNumber; } }
		public bool IsTrackingOnSalesTransactionsEnabled{ get { return _IsTrackingOnSalesTransactionsEnabled; } }
		public bool IsTrackingOnPurchaseTransactionsEnabled{ get { return _IsTrackingOnPurchaseTransactionsEnabled; } }
		public bool IsTrackingOnInventoryAdjustmentsEnabled{ get { return _IsTrackingOnInventoryAdjustmentEnabled; } }
		public bool IsTrackingOnBuildAssemblyEnabled{ get { return _IsTrackingOnBuildAssemblyEnabled; } }
		public bool IsFIFOEnabled{ get { return _IsFIFOEnabled; } }
		public DateTime FIFODate{ get { return _FIFODate; } }
		public bool IsRowShelfBinEnabled{ get { return _IsRowShelfBinEnabled; } }
		public bool IsBarcodeEnabled{ get { return _IsBarcodeEnabled; } }

		#endregion properties

		#region construction
		/// <summary>
		/// Initializes a new instance of the Preference class.
		/// </summary>
		public QBPreference(Session inSession)
			: base("", inSession)
		{
			// Clear sets the defaults (false, 0, empty text, Filter.OldestDate(), empty
			// references) so the properties return them before any response is loaded.
			Clear();
		}

		/// <summary>
		/// Initializes a new instance of the Preference class from the XML Node passed in.
		/// </summary>
		private QBPreference(XmlNode inData, Session inSession)
			: base("", inSession)
		{
			// Builds an instance directly from an already received preferences node; TransferIn
			// clears first, so elements missing from inData leave the Clear defaults.
			TransferIn(inData);
		}
		#endregion construction

		#region overrides
		/// <summary>
		/// Has no body, so a request to update custom field definitions does nothing for
		/// preferences.
		/// </summary>
		protected override void UpdateCustomFieldDefinitions()
		{
			// do nothing
		}

		/// <summary>
		/// Reports the Pro product as the one this object requires.
		/// </summary>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}

		/// <summary>
		/// Element name of the SDK request for this object; QueryResponse gives the matching
		/// response element.
		/// </summary>
		protected override string QueryRequest()
		{
			return "PreferencesQueryRq";
		}

		protected override string QueryResponse()
		{
			return "PreferencesQueryRs";
		}

		public override enObjectType ObjectType()
		{
			return enObjectType.Preferences;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.List;
		}

		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs before anything else so the fields it resets cannot carry over from an
			// earlier response, and the sales tax flag is computed only after every group has been
			// read.
			Clear();
			// The node is stored before the null and empty checks, so originalData reflects the
			// latest call even when it was null or had no children.
			originalData = inData; // save this node for addition and modifications
			// A null or childless node returns early with only the Clear defaults;
			// _SalesTaxEnabled then stays false because the final check is skipped.
			if(inData == null)
				return;
			if(!inData.HasChildNodes)
				return;
			XmlNodeList nodes = inData.ChildNodes;
			foreach(XmlNode node in nodes)
			{
				// The try wraps one whole group: if a conversion or a FullNameListID constructor
				// throws, the error is logged, the remaining children of that group are skipped,
				// values already assigned from it stay, and the loop moves on to the next group.
				try
				{
					// Group and element names are matched with string.Equals, which is ordinal and
					// case-sensitive, so an element whose name differs only in case is ignored
					// like any unknown element.
					if(node.Name.Equals("AccountingPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// Within a group, children are read in document order, so if an
								// element repeats, the last occurrence wins.
								if(detail.Name.Equals("IsUsingAccountNumbers")) _IsUsingAccountNumbers = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsRequiringAccounts")) _IsRequiringAccounts = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsUsingClassTracking")) _IsUsingClassTracking = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("AssignClassesTo")) _AssignClassesTo = detail.InnerText;
								else if(detail.Name.Equals("IsUsingAuditTrail")) _IsUsingAuditTrail = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsAssigningJournalEntryNumbers")) _IsAssigningJournalEntryNumbers = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("ClosingDate")) _ClosingDate = xmlToDateTime(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("FinanceChargePreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// AnnualInterestRate and MinFinanceCharge go through xmlToDouble
								// and GracePeriod through xmlToInt; FinanceChargeAccountRef is
								// handed to FullNameListID as the whole element, not its text.
								if(detail.Name.Equals("AnnualInterestRate")) _AnnualInterestRate = xmlToDouble(detail.InnerText);
								else if(detail.Name.Equals("MinFinanceCharge")) _MinFinanceCharge = xmlToDouble(detail.InnerText);
								else if(detail.Name.Equals("GracePeriod")) _GracePeriod = xmlToInt(detail.InnerText);
								else if(detail.Name.Equals("FinanceChargeAccountRef")) _FinanceChargeAccount = new FullNameListID(detail);
								else if(detail.Name.Equals("IsAssessingForOverdueCharges")) _IsAssessingForOverdueCharges = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("CalculateChargesFrom")) _CalculateChargesFrom = detail.InnerText;
								else if(detail.Name.Equals("IsMarkedToBePrinted")) _IsMarkedToBePrinted = xmlToBool(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("JobsAndEstimatesPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("IsUsingEstimates")) _IsUsingEstimates = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsUsingProgressInvoicing")) _IsUsingProgressInvoicing = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsPrintingItemsWithZeroAmounts")) _DontPrintItemsWithZeroAmounts = !xmlToBool(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("MultiCurrencyPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("IsMultiCurrencyOn")) _IsMultiCurrencyOn = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("HomeCurrencyRef")) _HomeCurrency = new FullNameListID(detail);
							}
						}
					}
					else if(node.Name.Equals("MultiLocationInventoryPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("IsMultiLocationInventoryAvailable")) _IsMultiLocationInventoryAvailable = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsMultiLocationInventoryEnabled")) _IsMultiLocationInventoryEnabled = xmlToBool(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("PurchasesAndVendorsPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("IsUsingInventory")) _IsUsingInventory = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("DaysBillsAreDue")) _DaysBillsAreDue = xmlToInt(detail.InnerText);
								else if(detail.Name.Equals("IsAutomaticallyUsingDiscounts")) _IsAutomaticallyUsingDiscounts = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("DefaultDiscountAccountRef")) _DefaultDscountAccount = new FullNameListID(detail);
							}
						}
					}
					else if(node.Name.Equals("ReportsPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// Aging and summary report bases are kept as raw text; their
								// values are not checked.
								if(detail.Name.Equals("AgingReportBasis")) _AgingReportBasis = detail.InnerText;
								else if(detail.Name.Equals("SummaryReportBasis")) _SummaryReportBasis = detail.InnerText;
							}
						}
					}
					else if(node.Name.Equals("SalesAndCustomersPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// DefaultShipMethodRef, like the other Ref elements, is parsed
								// from the whole element by FullNameListID, while DefaultMarkup
								// goes through xmlToDouble.
								if(detail.Name.Equals("DefaultShipMethodRef")) _DefaultShipMethod = new FullNameListID(detail);
								else if(detail.Name.Equals("DefaultFOB")) _DefaultFOB = detail.InnerText;
								else if(detail.Name.Equals("DefaultMarkup")) _DefaultMarkup = xmlToDouble(detail.InnerText);
								else if(detail.Name.Equals("IsTrackingReimbursedExpensesAsIncome")) _IsTrackingReimbursedExpensesAsIncome = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsAutoApplyingPayments")) _IsAutoApplyingPayments = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("PriceLevels"))
								{
									if(detail.HasChildNodes)
									{
										XmlNodeList priceLevels = detail.ChildNodes;
										foreach(XmlNode pricelevel in priceLevels)
										{
											if(pricelevel.Name.Equals("IsUsingPriceLevels")) _IsUsingPriceLevels = xmlToBool(pricelevel.InnerText);
											else if(pricelevel.Name.Equals("IsRoundingSalesPriceUp")) _IsRoundingSalesPriceUp = xmlToBool(pricelevel.InnerText);
										}
									}
								}
							}
						}
					}
					else if(node.Name.Equals("SalesTaxPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// The three Ref elements here become FullNameListID objects;
								// DefaultItemSalesTaxRef is also what decides _SalesTaxEnabled
								// after the loop.
								if(detail.Name.Equals("DefaultItemSalesTaxRef")) _DefaultItemSalesTax = new FullNameListID(detail);
								else if(detail.Name.Equals("PaySalesTax")) _PaySalesTax = detail.InnerText;
								else if(detail.Name.Equals("DefaultTaxableSalesTaxCodeRef")) _DefaultTaxableSalesTaxCode = new FullNameListID(detail);
								else if(detail.Name.Equals("DefaultNonTaxableSalesTaxCodeRef")) _DefaultNonTaxableSalesTaxCode = new FullNameListID(detail);
								else if(detail.Name.Equals("IsUsingVendorTaxCode")) _IsUsingVendorTaxCode = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsUsingCustomerTaxCode")) _IsUsingCustomerTaxCode = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsUsingAmountsIncludeTax")) _IsUsingAmountsIncludeTax = xmlToBool(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("TimeTrackingPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								// Only FirstDayOfWeek is read from this group, as raw text.
								if(detail.Name.Equals("FirstDayOfWeek")) _FirstDayOfWeek = detail.InnerText;
							}
						}
					}
					else if(node.Name.Equals("CurrentAppAccessRights"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("IsAutomaticLoginAllowed")) _IsAutomaticLoginAllowed = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("AutomaticLoginUserName")) _AutomaticLoginUserName = detail.InnerText;
								else if(detail.Name.Equals("IsPersonalDataAccessAllowed")) _IsPersonalDataAccessAllowed = xmlToBool(detail.InnerText);
							}
						}
					}
					else if(node.Name.Equals("ItemsAndInventoryPreferences"))
					{
						if(node.HasChildNodes)
						{
							XmlNodeList details = node.ChildNodes;
							foreach(XmlNode detail in details)
							{
								if(detail.Name.Equals("EnhancedInventoryReceivingEnabled")) _EnhancedInventoryReceivingEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsTrackingSerialOrLotNumber"))
								{
									// The text is compared exactly with == against LotNumber and
									// SerialNumber; these fields are only ever set to true here,
									// never back to false, so they depend on Clear for their
									// reset.
									if(detail.InnerText=="LotNumber")
										_IsTrackingLotNumber = true;
									else if(detail.InnerText=="SerialNumber")
										_IsTrackingSerialNumber = true;
								}
								else if(detail.Name.Equals("IsTrackingOnSalesTransactionsEnabled")) _IsTrackingOnSalesTransactionsEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsTrackingOnPurchaseTransactionsEnabled")) _IsTrackingOnPurchaseTransactionsEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsTrackingOnInventoryAdjustmentEnabled")) _IsTrackingOnInventoryAdjustmentEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsTrackingOnBuildAssemblyEnabled")) _IsTrackingOnBuildAssemblyEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("FIFOEnabled")) _IsFIFOEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("FIFOEffectiveDate")) _FIFODate = xmlToDateTime(detail.InnerText);
								else if(detail.Name.Equals("IsRSBEnabled")) _IsRowShelfBinEnabled = xmlToBool(detail.InnerText);
								else if(detail.Name.Equals("IsBarcodeEnabled")) _IsBarcodeEnabled = xmlToBool(detail.InnerText);
							}
						}
					}
				}
				catch(Exception err)
				{
					// Only the exception message is logged through DALROTIXInfo.CurrentLogger and
					// nothing is rethrown, so the failure does not stop the remaining groups.
					DALROTIXInfo.CurrentLogger.logError(err.Message);
				}
			}
			// Runs after all groups, including ones that failed: a DefaultItemSalesTaxRef whose
			// FullName DALROTIXConvert.IsBlank judges non-blank sets _SalesTaxEnabled to true;
			// otherwise the flag keeps the false that Clear set.
			if(!DALROTIXConvert.IsBlank(DefaultItemSalesTaxName)) _SalesTaxEnabled = true;
		}

		/// <summary>
		/// Calls base.Clear() first, then resets this class's fields; both constructors reach it,
		/// the private one through TransferIn, so properties return defaults rather than leftovers.
		/// </summary>
		protected void Clear()
		{
			base.Clear();
			_IsUsingAccountNumbers = false;
			_IsRequiringAccounts = false;
			_IsUsingClassTracking = false;
			_AssignClassesTo = "";
			_IsUsingAuditTrail = false;
			_IsAssigningJournalEntryNumbers = false;
			// Empty dates use Filter.OldestDate() rather than DateTime.MinValue; code that tests
			// for a missing ClosingDate or FIFODate should compare against that value.
			_ClosingDate = Filter.OldestDate();

			_AnnualInterestRate = 0;
			_MinFinanceCharge = 0;
			_GracePeriod = 0;
			_FinanceChargeAccount = new FullNameListID();
			_IsAssessingForOverdueCharges = false;
			_CalculateChargesFrom = "";
			_IsMarkedToBePrinted = false;

			_IsUsingEstimates = false;
			_IsUsingProgressInvoicing = false;
			_DontPrintItemsWithZeroAmounts = false;

			_IsMultiCurrencyOn = false;
			_HomeCurrency = new FullNameListID();

			_IsUsingInventory = false;
			_DaysBillsAreDue = 0;
			_IsAutomaticallyUsingDiscounts = false;
			_DefaultDscountAccount = new FullNameListID();

			_AgingReportBasis = "";
			_SummaryReportBasis = "";

			_DefaultShipMethod = new FullNameListID();
			_DefaultFOB = "";
			_DefaultMarkup = 0;
			_IsTrackingReimbursedExpensesAsIncome = false;
			_IsAutoApplyingPayments = false;

			_IsUsingPriceLevels = false;
			_IsRoundingSalesPriceUp = false;

			_DefaultItemSalesTax = new FullNameListID();
			_PaySalesTax = "";
			_DefaultTaxableSalesTaxCode = new FullNameListID();
			_DefaultNonTaxableSalesTaxCode = new FullNameListID();
			_IsUsingVendorTaxCode = false;
			_IsUsingCustomerTaxCode = false;
			_IsUsingAmountsIncludeTax = false;

			_FirstDayOfWeek = "";

			_IsAutomaticLoginAllowed = false;
			_IsPersonalDataAccessAllowed = false;

			_IsMultiLocationInventoryAvailable = false;
			_IsMultiLocationInventoryEnabled = false;

			_EnhancedInventoryReceivingEnabled = false;
			_IsTrackingSerialNumber = false;
			_IsTrackingLotNumber = false;
			_IsTrackingOnPurchaseTransactionsEnabled = false;
			_IsTrackingOnSalesTransactionsEnabled = false;
			_IsTrackingOnInventoryAdjustmentEnabled = false;
			_IsTrackingOnBuildAssemblyEnabled = false;
			_IsFIFOEnabled = false;
			_FIFODate = Filter.OldestDate();
			_IsRowShelfBinEnabled = false;
			_IsBarcodeEnabled = false;

			// Reset last; TransferIn sets it again only after parsing, from the default item sales
			// tax name.
			_SalesTaxEnabled = false;
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Forwards the filters to the base query together with MinLevel(), so the request
			// always uses SDK level 1.1.
			return Query(MinLevel(), inFilter);
		}
		/// <summary>
		/// returns true if the Quickbooks product is capable of accessing this object
		/// </summary>
		public override bool PassMinLevel()
		{
			// True when the session passes VersionTest for 1.1, the same level that Query sends.
			return CurrentSession.VersionTest(MinLevel());
		}
		/// <summary>
		/// returns the minimum SDK version level needed for this object
		/// </summary>
		public static double MinLevel()
		{
			// Returned as a constant, so PassMinLevel and Query always use the same level.
			return 1.1; // only one version of this object
		}

		/// <summary>
		/// Returns the main DALROTIX Class name for this class - may be overridden by child classes
		/// </summary>
		public override string ClassName()
		{
			// Reports "Company" as the main class name rather than this type's own name.
			return "Company";
		}
		#endregion overrides
	}
}
