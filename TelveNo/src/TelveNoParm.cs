/*
 * Holds the application's settings as public Parmlet and ParmletValue fields. The constructor
 * creates each one against the base class's applicationNode and adds it to holdParmlets.
 * ValidNorroRaCount and the three integer properties read stored text back through
 * DALROTIXConvert.Int and swap any number outside their accepted range for a fixed fallback, so
 * callers always get a number in range. The map methods turn five settings' MAP names into
 * QuickFieldMap pairs.
 */
using DALROTIX.Quick;

namespace DALROTIX
{	
	public class TelveNoParm: CCRQParmCommon
	{
	
		public Parmlet ImportCheck;
		public ParmletValue CheckFileLocation;
		public Parmlet CheckAggregate;
		public Parmlet CheckCrossCheckCustomerID;
		public Parmlet CheckSort;

		public Parmlet ImportBOM;
		public Parmlet ImportInvoice;
		public ParmletValue InvoiceTemplate;
		public ParmletValue InvoiceFileLocation;
		public ParmletValue InvoiceAddCustomer;
		
		public Parmlet CustomZalraNo;
		public ParmletValue ZalraNoItemCount;
		public ParmletValue ZalraNoMaxPages;
		public ParmletValue ZalraNoLinesPerPage;
		public ParmletValue ZalraNoDescriptionLength;
		
		public Parmlet TELBEBEX;
		public Parmlet CreditCard; 
		public ParmletValue TELBEBEXJobNo;
		public ParmletValue TELBEBEXJobID;
		public ParmletValue TELBEBEXDevelopment;
		public ParmletValue CustomerCode;
		public ParmletValue Template;
		public ParmletValue ProductID;
	    public Parmlet NoEncr;
        public ParmletValue SAFEID;
		
		/// <summary>
		/// Each setting's name is the string passed to its constructor, and it often differs from
		/// the field: CheckFileLocation goes by "ImportFileLocation", ZalraNoItemCount by
		/// "CustomZalraNoItemCount", TELBEBEX by "enableTELBEBEX", Template by "template" and
		/// NoEncr by "Noencrypt". Renaming a field leaves the passed name alone, while editing a
		/// string changes it.
		/// </summary>
		public TelveNoParm(string appName, CCRQParmUser inParm, string helpFileName):base(appName, inParm, helpFileName)
		{
			try
			{
				this.ImportCheck = new Parmlet("ImportCheck", this, this.applicationNode);
				holdParmlets.Add(this.ImportCheck);
				
				// This is the only setting given a fourth constructor argument, "C:\\"; every
				// other setting uses the three-argument form.
				this.CheckFileLocation = new ParmletValue("ImportFileLocation", this, this.applicationNode, "C:\\");
				holdParmlets.Add(this.CheckFileLocation);

				this.CheckAggregate = new Parmlet("CheckAggregate", this, this.applicationNode);
				holdParmlets.Add(this.CheckAggregate);
				
				this.CheckCrossCheckCustomerID = new Parmlet("CheckCrossCheckCustomerID", this, this.applicationNode);
				holdParmlets.Add(this.CheckCrossCheckCustomerID);

				this.CheckSort = new Parmlet("CheckSort", this, this.applicationNode);
				holdParmlets.Add(this.CheckSort);
			

				this.ImportBOM = new Parmlet("ImportBOM", this, this.applicationNode);
				holdParmlets.Add(this.ImportBOM);
			
				this.ImportInvoice = new Parmlet("ImportInvoice", this, this.applicationNode);
				holdParmlets.Add(this.ImportInvoice);

				this.InvoiceTemplate = new ParmletValue("InvoiceTemplate", this, this.applicationNode);
				holdParmlets.Add(this.InvoiceTemplate);
			
				this.InvoiceFileLocation = new ParmletValue("InvoiceFileLocation", this, this.applicationNode);
				holdParmlets.Add(this.InvoiceFileLocation);
				
				this.InvoiceAddCustomer = new ParmletValue("InvoiceAddCustomer", this, this.applicationNode);
				holdParmlets.Add(this.InvoiceAddCustomer);

				this.CustomZalraNo = new Parmlet("CustomZalraNo", this, this.applicationNode);
				holdParmlets.Add(this.CustomZalraNo);
				
				this.ZalraNoItemCount = new ParmletValue("CustomZalraNoItemCount", this, this.applicationNode);
				// ZalraNoItemCount has to exist before the IsNew block below assigns its Value, so
				// this pair must stay ahead of that block.
				holdParmlets.Add(this.ZalraNoItemCount);
				
				// On a fresh settings store the item count starts at "1", which ValidNorroRaCount
				// does not accept, so a new setup reads back as 2 until a user picks 2, 4 or 6.
				if (this.IsNew)
				{
				    this.ZalraNoItemCount.Value = "1";
				}
				
				this.ZalraNoLinesPerPage = new ParmletValue("CustomZalraNoLinesPerPage", this, this.applicationNode);
				holdParmlets.Add(this.ZalraNoLinesPerPage);

				this.ZalraNoMaxPages = new ParmletValue("CustomZalraNoMaxPages", this, this.applicationNode);
				holdParmlets.Add(this.ZalraNoMaxPages);

				this.ZalraNoDescriptionLength = new ParmletValue("CustomZalraNoDescriptionLength", this, this.applicationNode);
				holdParmlets.Add(this.ZalraNoDescriptionLength);

				this.TELBEBEX = new Parmlet("enableTELBEBEX", this, this.applicationNode);
				holdParmlets.Add(this.TELBEBEX);

				
				this.CreditCard = new Parmlet("enableCreditCard", this, this.applicationNode);
				holdParmlets.Add(this.CreditCard);

				
				this.TELBEBEXJobNo = new ParmletValue("TELBEBEXJobNo", this, this.applicationNode);
				holdParmlets.Add(this.TELBEBEXJobNo);

				this.TELBEBEXJobID = new ParmletValue("TELBEBEXJobID", this, this.applicationNode);
				holdParmlets.Add(this.TELBEBEXJobID);
				
				this.TELBEBEXDevelopment = new ParmletValue("TELBEBEXDevelopment", this, this.applicationNode);
				holdParmlets.Add(this.TELBEBEXDevelopment);

				this.CustomerCode = new ParmletValue("CustomerCode", this, this.applicationNode);
				holdParmlets.Add(this.CustomerCode);

                this.SAFEID = new ParmletValue("SAFEID", this, this.applicationNode);
                holdParmlets.Add(this.SAFEID);

				this.Template = new ParmletValue("template", this, this.applicationNode);
				holdParmlets.Add(this.Template);
				
				this.ProductID = new ParmletValue("ProductID", this, this.applicationNode);
				holdParmlets.Add(this.ProductID);			
                this.NoEncr = new Parmlet("Noencrypt", this, this.applicationNode);
                holdParmlets.Add(this.NoEncr);

			}
			catch
			{
			}
		}

		/// <summary>
		/// Only 2, 4 and 6 pass through unchanged; any other converted number falls back to 2. For
		/// example, a stored "6" returns 6, while "1" or "3" returns 2.
		/// </summary>
		public int ValidNorroRaCount()
		{
			int inInt = DALROTIXConvert.Int(this.ZalraNoItemCount.ParmValue);
			switch(inInt)
			{

			    case 2:
			    case 4:
			    case 6:
			        return inInt;
			}

			return 2;
			
		}
 
		/// <summary>
		/// Values from 10 to 80 inclusive are kept, and anything else becomes 27. For example, 9
		/// gives 27, 80 gives 80 and 81 gives 27.
		/// </summary>
		public int MaxLinePerPage
		{
			get
			{
				int res = DALROTIXConvert.Int(this.ZalraNoLinesPerPage.ParmValue);
				if ((res < 10) || (res > 80))
				{
					res = 27;
				}
	
				return res;
			}
		}

		/// <summary>
		/// Only a lower bound applies: 0 or a negative number becomes 1, and there is no upper cap,
		/// so 500 stays 500.
		/// </summary>
		public int MaxPage
		{
			get
			{
				int res= DALROTIXConvert.Int(this.ZalraNoMaxPages.ParmValue);
				if (res < 1)
				{
					res = 1;
				}

				return res;
			}	
		}

		/// <summary>
		/// Values from 10 to 120 inclusive are kept, and anything else becomes 40. For example, 121
		/// gives 40 and 10 gives 10.
		/// </summary>
		public int MaxDescriptionLength
		{
			get
			{
				int res= DALROTIXConvert.Int(this.ZalraNoDescriptionLength.ParmValue);
				if ((res < 10) || (res > 120))
				{
					res = 40;		
				}
				
				return res;	
			}
		}
		
	    /// <summary>
	    /// Each call builds a new QuickFieldMap from the setting's MAP ExternalName and
	    /// InternalName, in that order; the four methods below follow the same pattern for their
	    /// own settings.
	    /// </summary>
	    public QuickFieldMap mapTELBEBEXDevelopment()
	    {
	    	return new QuickFieldMap(this.TELBEBEXDevelopment.MAP.ExternalName, this.TELBEBEXDevelopment.MAP.InternalName);
	    }
	    
	    public  QuickFieldMap mapTELBEBEXJobID()
	    {
	    	return new QuickFieldMap(this.TELBEBEXJobID.MAP.ExternalName, this.TELBEBEXJobID.MAP.InternalName);
	    }
	    
	    public QuickFieldMap mapTELBEBEXJobNo()
	    {
	    	return new QuickFieldMap(this.TELBEBEXJobNo.MAP.ExternalName, this.TELBEBEXJobNo.MAP.InternalName);
	    }

	    public QuickFieldMap mapCustomerCode()
	    {
	    	return new QuickFieldMap(this.CustomerCode.MAP.ExternalName, this.CustomerCode.MAP.InternalName);
	    }

	    public QuickFieldMap mapSAFEID()
	    {
	    	return new QuickFieldMap(this.SAFEID.MAP.ExternalName, this.SAFEID.MAP.InternalName);
	    }

	}
}
