namespace DALROTIX
{
	/// <summary>
	/// AlvoLia's settings for the open company, kept in the common settings file, and the names of
	/// its label layouts (a layout file is prefix + name).
	/// </summary>
	public class AlvoLiaParmCommon: CCRQParmCommon
	{
		// Layouts of the order, item and purchase order labels.
		public const string PrefixSAL = "SAL";
		public const string RepNameSALLaser5160 = "Laser 5160";
		public const string RepNameSALLaser5162 = "Laser 5162";
		public const string RepNameSALLaser5167 = "Laser 5167";
		public const string RepNameSALLaser6490 = "Laser 6490";
		public const string RepNameSALZebra2X4 = "Zebra 2x4";

		public const string PrefixItem = "ITEM";
		public const string RepNameItemLaser5160 = "Laser 5160";
		public const string RepNameItemLaser5162 = "Laser 5162";
		public const string RepNameItemLaser5167 = "Laser 5167";
		public const string RepNameItemLaser6490 = "Laser 6490";
		public const string RepNameItemZebra2X4 = "Zebra 2x4";
		public const string RepNameItemZebra4X2 = "Zebra 4x2";
		public const string RepNameItemReport = "Item Report";

		public const string PrefixPO = "PO";
		public const string RepNamePOLaser5160 = "Laser 5160";
		public const string RepNamePOLaser5162 = "Laser 5162";
		public const string RepNamePOLaser5167 = "Laser 5167";
		public const string RepNamePOZebra4X2 = "Zebra 4x2";
		public const string RepNamePOZebra2X1 = "Zebra 2x1";

		// Layouts of the older invoice labels (AlvoLiaInvoice), which reaches them through the
		// settings.
		public readonly string PrefixINV = "INV";
		public readonly string RepNameINVLaser5162 = "Laser 5162";
		public readonly string RepNameINVZebra4X2 = "Zebra 4x2";

		public Parmlet LabelQuantityEnabled;
		public ParmletQValue LabelQuantity;
		public Parmlet QLimit;
		public ParmletValue InvoiceDate;
		public ParmletValue OrderType;
		public ParmletValue SalesForm;
		public ParmletValue ItemForm;
		public Parmlet InvoiceLoadCustomer;
		public Parmlet POLoadItem;

		public AlvoLiaParmCommon(string appName, CCRQParmUser inParm, string helpFileName):base(appName, inParm, helpFileName)
		{
			this.LabelQuantityEnabled = new Parmlet("LabelQuantityEnabled", this, this.applicationNode);
			holdParmlets.Add(this.LabelQuantityEnabled);

			// The item custom field that holds the number of labels for a line.
			this.LabelQuantity = new ParmletQValue("LabelQuantity", this, this.applicationNode);
			holdParmlets.Add(this.LabelQuantity);

			this.QLimit = new Parmlet("QLimit", this, this.applicationNode);
			holdParmlets.Add(this.QLimit);

			this.InvoiceDate = new ParmletValue("InvoiceDate", this, this.applicationNode);
			holdParmlets.Add(this.InvoiceDate);

			this.OrderType = new ParmletValue("OrderType", this, this.applicationNode);
			holdParmlets.Add(this.OrderType);

			// The label layouts last chosen.
			this.SalesForm = new ParmletValue("SalesForm", this, this.applicationNode);
			holdParmlets.Add(this.SalesForm);

			this.ItemForm = new ParmletValue("ItemForm", this, this.applicationNode);
			holdParmlets.Add(this.ItemForm);

			this.InvoiceLoadCustomer = new Parmlet("InvoiceLoadCustomer", this, this.applicationNode);
			holdParmlets.Add(this.InvoiceLoadCustomer);

			this.POLoadItem = new Parmlet("POLoadItem", this, this.applicationNode);
			holdParmlets.Add(this.POLoadItem);
		}
	}
}
