/*
 * Holds MELMELIA's per-company settings on top of CCRQParmCommon, plus fixed strings for report
 * layouts and report parameters. The constructor creates each setting against the base class's
 * applicationNode and adds it to the base class's holdParmlets list. The settings are created one
 * after another, so their order decides which ones exist after a failure. ReportNote is a plain
 * field that is never added to holdParmlets. The static properties only return fixed text.
 */
namespace DALROTIX.Quick
{
	/// <summary>
	/// MELMELIA's company settings, kept under the application's node of the company in the common
	/// settings file, and the prefixes and names of its report layouts.
	/// </summary>
	public class MELMELIAParmCommon: CCRQParmCommon
	{
		/// <summary>
		/// DateDefault is created without a default text, unlike OrderType and YieldRounding.
		/// </summary>
		public ParmletValue DateDefault;
		public ParmletValue OrderType;
		/// <summary>
		/// The Parmlet fields are built from a key, the owner and the node only; the ParmletValue
		/// fields here may also be given a default text.
		/// </summary>
		public Parmlet UseAvailableSubAssembly;
		public Parmlet SkipCanBuild;
		public Parmlet EnableBuildDate;

		/// <summary>
		/// YieldCustomField is the only ParmletQValue in this class.
		/// </summary>
		public ParmletQValue YieldCustomField;
		public ParmletValue YieldRounding;

		public Parmlet NetBuyAsMinOrderQty;
		public Parmlet NetBuyIncludeSO;
		public Parmlet NetBuyIncludePO;

		public Parmlet PurchaseHistory;

		public Parmlet ChkBuild;
		public Parmlet ChkBOMSingle;
		public Parmlet ChkBOMFull;
		public ParmletValue DefaultBuildReport;
		public ParmletValue DefaultBOMSingleReport;
		public ParmletValue DefaultBOMFullReport;
		public ParmletValue ItemListForm;
		public ParmletValue SalesByItemDetailForm;

		/// <summary>
		/// The note printed on the bill of material reports; held for the session only.
		/// </summary>
		public string ReportNote;

		/// <summary>
		/// The base constructor runs first, so applicationNode and holdParmlets are ready before
		/// the try block uses them.
		/// </summary>
		public MELMELIAParmCommon(string appName, CCRQParmUser inParm, string helpFileName):base(appName, inParm, helpFileName)
		{
			// As in the other programs' settings, a failure leaves the later settings null.
			try
			{
				// The first argument is the stored key, and every key here matches its field name.
				// Renaming a field keeps its saved value, but changing the string separates it
				// from values already saved. If creating YieldCustomField threw, it and the 13
				// settings after it would stay null.
				this.DateDefault = new ParmletValue("DateDefault", this, this.applicationNode);
				// Each setting is added right after it is created, so a setting that was built is
				// still registered if a later step throws.
				holdParmlets.Add(this.DateDefault);

				// The preferences write the order type back with ToString, so it starts on the
				// first choice of the list.
				this.OrderType = new ParmletValue("OrderType", this, this.applicationNode, "Invoice");
				holdParmlets.Add(this.OrderType);

				this.UseAvailableSubAssembly = new Parmlet("UseAvailableSubAssembly", this, this.applicationNode);
				holdParmlets.Add(this.UseAvailableSubAssembly);

				this.SkipCanBuild = new Parmlet("SkipCanBuild", this, this.applicationNode);
				holdParmlets.Add(this.SkipCanBuild);

				this.EnableBuildDate = new Parmlet("EnableBuildDate", this, this.applicationNode);
				holdParmlets.Add(this.EnableBuildDate);

				this.YieldCustomField = new ParmletQValue("YieldCustomField", this, this.applicationNode);
				holdParmlets.Add(this.YieldCustomField);

				// Decimals of the yield rounding; 5 is the assembly's own default.
				this.YieldRounding = new ParmletValue("YieldRounding", this, this.applicationNode, "5");
				holdParmlets.Add(this.YieldRounding);

				this.NetBuyAsMinOrderQty = new Parmlet("NetBuyAsMinOrderQty", this, this.applicationNode);
				holdParmlets.Add(this.NetBuyAsMinOrderQty);

				this.NetBuyIncludeSO = new Parmlet("NetBuyIncludeSO", this, this.applicationNode);
				holdParmlets.Add(this.NetBuyIncludeSO);

				this.NetBuyIncludePO = new Parmlet("NetBuyIncludePO", this, this.applicationNode);
				holdParmlets.Add(this.NetBuyIncludePO);

				this.PurchaseHistory = new Parmlet("PurchaseHistory", this, this.applicationNode);
				holdParmlets.Add(this.PurchaseHistory);

				this.ChkBuild = new Parmlet("ChkBuild", this, this.applicationNode);
				holdParmlets.Add(this.ChkBuild);

				this.ChkBOMSingle = new Parmlet("ChkBOMSingle", this, this.applicationNode);
				holdParmlets.Add(this.ChkBOMSingle);

				this.ChkBOMFull = new Parmlet("ChkBOMFull", this, this.applicationNode);
				holdParmlets.Add(this.ChkBOMFull);

				this.DefaultBuildReport = new ParmletValue("DefaultBuildReport", this, this.applicationNode);
				holdParmlets.Add(this.DefaultBuildReport);

				this.DefaultBOMSingleReport = new ParmletValue("DefaultBOMSingleReport", this, this.applicationNode);
				holdParmlets.Add(this.DefaultBOMSingleReport);

				this.DefaultBOMFullReport = new ParmletValue("DefaultBOMFullReport", this, this.applicationNode);
				holdParmlets.Add(this.DefaultBOMFullReport);

				this.ItemListForm = new ParmletValue("ItemListForm", this, this.applicationNode);
				holdParmlets.Add(this.ItemListForm);

				this.SalesByItemDetailForm = new ParmletValue("SalesByItemDetailForm", this, this.applicationNode);
				holdParmlets.Add(this.SalesByItemDetailForm);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns a fixed literal, so renaming the class does not change this value.
		/// </summary>
		public override string ClassName()
		{
			return "MELMELIAParmCommon";
		}

		// Report layouts: a custom layout is saved in the common location as prefix + name.
		public static string PrefixBOM { get { return "BOM"; } }
		/// <summary>
		/// Following the prefix + name rule, a custom bill of material layout joins PrefixBOM and
		/// RepNameBOM into "BOMBill of Material".
		/// </summary>
		public static string RepNameBOM { get { return "Bill of Material"; } }
		public static string PrefixRequirements { get { return "REQ"; } }
		public static string RepNameRequirements { get { return "Requirements"; } }
		/// <summary>
		/// PrefixOrder is shared by the three order report names below, so those layouts differ
		/// only by their names.
		/// </summary>
		public static string PrefixOrder { get { return "ORD"; } }
		public static string RepNameOrderRequirements { get { return "Order Requirements"; } }
		public static string RepNameOrderBreak { get { return "Order Requirements Break"; } }
		public static string RepNameOrderAssembly { get { return "Order Assembly"; } }
		public static string PrefixAggregate { get { return "AGG"; } }
		public static string RepNameAggregate { get { return "Aggregate"; } }
		public static string PrefixWhereUsed { get { return "WHU"; } }
		public static string RepNameWhereUsed { get { return "Where Used"; } }
		public static string PrefixShopOrder { get { return "SHO"; } }
		public static string RepNameShopOrder { get { return "Shop Order"; } }
		/// <summary>
		/// The item list and sales by item detail layouts match the ItemListForm and
		/// SalesByItemDetailForm settings above.
		/// </summary>
		public static string PrefixItemList { get { return "ITL"; } }
		public static string ReportNameItemList { get { return "Item List"; } }
		public static string PrefixSalesByItemDetail { get { return "SID"; } }
		public static string ReportNameSalesByItemDetail { get { return "Sales by Item Detail"; } }

		// Names of the report parameters
		public static string ParameterReportNote { get { return "ReportNote"; } }
		/// <summary>
		/// The report parameter names are the keys the reports are given. ParameterReportNote
		/// carries ReportNote, and ParameterYield is the yield parameter.
		/// </summary>
		public static string ParameterYield { get { return "Yield"; } }
	}
}
