/*
 * Loads and saves one company's shared settings for a named application from the common parameter
 * file, and registers the instance as the active one. The constructor opens the file, finds or
 * creates the company and application nodes, then builds numbered item, customer and vendor option
 * parmlets, all attached to that application node and sharing one holding list. Save writes every
 * parmlet in that list, then the common file. The static helpers build the choices offered for a
 * custom field and apply a chosen setting, defining the Quick field when it is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX
{
    public class CCRQParmCommon : DALROTIXParmBase  //base class for common parameters
    {  
        private const string parmFileName = "CCRQ";
        private const int numCustomerFields = 12;
        private const int numVendorFields = 12;
        private const int numItemFields = 15;

        /// <summary>
        /// The user-level parameter object this common file was opened for; its CurrentSession
        /// supplies the company name and the session for field checks.
        /// </summary>
        protected CCRQParmUser localApp;
        /// <summary>
        /// Node under the company node that every option parmlet is attached to; set by
        /// FindCompanyNodeAddItIfNotFound before any parmlet is built.
        /// </summary>
        protected XmlNode applicationNode;
        /// <summary>
        /// Shared list passed by reference to each parmlet; Save casts every entry to Parmlet, so
        /// anything placed here must be one.
        /// </summary>
        protected ArrayList holdParmlets;
        public SortedList<int, ParmletScreenCustom> ItemOption;
        public SortedList<int, ParmletScreenCustom> CustomerOption;
        public SortedList<int, ParmletScreenCustom> VendorOption;
        
        public CCRQParmCommon(string applicationName, CCRQParmUser inParm, string helpFileName)
            :base()
        {
            // Created first because every parmlet constructor below receives it.
            this.holdParmlets = new ArrayList();

            this.localApp = inParm;
            // Init must run before the company lookup so the common file is open.
            Init(localApp.CommonLocation, CCRQParmCommon.parmFileName, helpFileName);

            if (DALROTIXConvert.IsBlank(inParm.CurrentSession.CompanyName))
	        {
                FindCompanyNodeAddItIfNotFound(applicationName, ":::QuadaRio:::");  //NOTE: if the company name passed in is blank it will not find it. so we use this kludge
	        }
            else
            {
                FindCompanyNodeAddItIfNotFound(applicationName, inParm.CurrentSession.CompanyName);
            }

            // Keys run 1 to 15 for items, matching the suffix of each option name, for example key
            // 3 holds "ItemOption3".
            this.ItemOption = new SortedList<int, ParmletScreenCustom>();
            for (int testItem = 1; testItem <= CCRQParmCommon.numItemFields; testItem++)
            {
                string optionNum = string.Format("ItemOption{0}", testItem);
                ParmletScreenCustom loadValue = new ParmletScreenCustom(
                    optionNum,
                    this,   //passes in the ParmFile like QMake
                    this.applicationNode,
                    ref this.holdParmlets,
                    DALROTIX.Quick.enQParmUserType.Item,
                    testItem
                    );
                this.ItemOption.Add(testItem, loadValue);
            }

            this.CustomerOption = new SortedList<int, ParmletScreenCustom>();
            for (int testCustomer = 1; testCustomer <= CCRQParmCommon.numCustomerFields; testCustomer++)
            {
                string optionNum = string.Format("CustomerOption{0}", testCustomer);
                ParmletScreenCustom loadValue = new ParmletScreenCustom(
                    optionNum,
                    this,
                    this.applicationNode,
                    ref this.holdParmlets,
                    DALROTIX.Quick.enQParmUserType.Customer,
                    testCustomer
                    );
                this.CustomerOption.Add(testCustomer, loadValue);
            }

            this.VendorOption = new SortedList<int, ParmletScreenCustom>();
            for (int testVendor = 1; testVendor <= CCRQParmCommon.numVendorFields; testVendor++)
            {
                string optionNum = string.Format("VendorOption{0}", testVendor);
                ParmletScreenCustom loadValue = new ParmletScreenCustom(
                    optionNum,
                    this,//passes in the ParmFile like QMake
                    this.applicationNode,
                    ref this.holdParmlets,
                    DALROTIX.Quick.enQParmUserType.Vendor,
                    testVendor
                    );
                this.VendorOption.Add(testVendor, loadValue);
            }

            // Static, so whichever instance was constructed last becomes the active company
            // parameters.
            ActiveCompanyParm = this;
        }

        static public CCRQParmCommon ActiveCompanyParm { get; private set; }

        private void FindCompanyNodeAddItIfNotFound(string applicationName, string companyName)
        {
            // If the company is not found it is added, so companyNode is set when the application
            // lookup below runs.
            if (! FindCompany(companyName))
            {
	            this.AddCompany(companyName);
	        }
            string attVal;
            // Only a missing application element marks the settings as new; applicationNode is
            // always taken from AddElement, whether or not the element was found.
            if (this.FindElement(this.companyNode, applicationName, out attVal) == false)
            {
                isNew = true;
            }
            this.applicationNode = this.AddElement(this.companyNode, applicationName, applicationName);
        }

        public void doco(string applicationName, string companyName)
        {
            this.FindCompanyNode(companyName);
        }
        
        public override string ClassName()
        {
            return "CCRQParmCommon";
        }

        public CCRQParmUser ApplicationParm
        {
            get
            {
                return this.localApp;
            }
        }

        public DALROTIX.Quick.Session CurrentSession
        {
            get { return this.ApplicationParm.CurrentSession; }
        }

        public static int NumberOfCustomerFields
        {
            get { return numCustomerFields; }
        }

        public static int NumberOfVendorFields
        {
            get { return numVendorFields; }
        }

        public static int NumberOfItemFields
        {
            get { return numItemFields; }
        }

        /// <summary>
        /// Parmlets are saved while HoldOffOnWriting is true, then the common file is written once;
        /// any exception is logged as critical and not rethrown.
        /// </summary>
        public void Save()
        {
			try
			{
	            // Cleared before the writes, so the settings no longer count as new even if a
	            // write then fails.
	            this.isNew = false;
				DALROTIXParmBase.HoldOffOnWriting = true;
				foreach (Parmlet work in this.holdParmlets)
				{
					work.Save();
				}
				// Writing is released before the common file is written; the finally block also
				// releases it if a parmlet throws.
				DALROTIXParmBase.HoldOffOnWriting = false;
	            base.WriteSettings();    //write to the common file;
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
			}
			finally
			{
				DALROTIXParmBase.HoldOffOnWriting = false;
			}
        }

        /// <summary>
        /// Builds the choices for a custom field list: the given field names, plus the current
        /// value when it is not among them and the list still has room. For example, fields
        /// {"A","B"}, value "C" and maxListSize 3 give {"A","B","C"}, but maxListSize 2 gives only
        /// {"A","B"}.
        /// </summary>
        public static ArrayList CustomFieldList(string[] fieldList, ParmletValue inParm, int maxListSize)
        {
            ArrayList retVal = new ArrayList();
            if (fieldList != null && fieldList.Length >= 1)
            {
                retVal.AddRange(fieldList);
                int index = Array.IndexOf(fieldList, inParm.Value);
                // A null current value is never appended.
                if (index < 0 && inParm.Value != null)
                {
                    if (fieldList.Length < maxListSize)
                    {
                        retVal.Add(inParm.Value);
                    }
                }
            }
            else 
            {
                // With no field names, the list holds just the current value, or "Not Set" when
                // that is null, so it is never empty.
                if (inParm.Value != null)
                {
                    retVal.Add(inParm.Value);
                }
                else
                {
                    retVal.Add("Not Set");
                }
            }
            return retVal;
        }

		/// <summary>
		/// Uses the session of the user parameters this instance was built with.
		/// </summary>
		public bool PrefFieldSetting(object objsetting, ParmletValue workParm, DALROTIX.Quick.enObjectType objType)
		{
            return PrefFieldSetting(this.ApplicationParm.CurrentSession, objsetting, workParm, objType);
		}

        /// <summary>
        /// Compared against the lowercased setting, so any casing of "&lt;disable&gt;" turns the
        /// field off.
        /// </summary>
        public static string disableValue { get { return "<disable>"; } }
        /// <summary>
        /// Returns true when the field is disabled or exists or could be defined, false otherwise.
        /// A null, empty or disable setting turns the field off without checking Quick.
        /// </summary>
        public static bool PrefFieldSetting(DALROTIX.Quick.Session localSession, object objsetting, ParmletValue workParm, DALROTIX.Quick.enObjectType objType)
        {
            String defineErr;
            string settingValue;
            try
            {
                if (objsetting == null)
                {
                    workParm.Enabled = false;
                    return true;
                }
                settingValue = objsetting.ToString();
                if (settingValue.Length < 1 || settingValue.ToLower() == CCRQParmCommon.disableValue)
                {
                    workParm.Enabled = false;
                    return true;
                }
                // The value is stored before the field is checked, so it stays set even when the
                // define below fails.
                workParm.Value = settingValue;
                if (! DALROTIX.Quick.QuickField.Exists(localSession, settingValue, objType))
                {
                    if (!DALROTIX.Quick.QuickField.Define(localSession, settingValue, objType, out defineErr))
                    {
                        DALROTIXError.Warning(string.Format("Cannot add this label ({0}). {1}", settingValue, defineErr));
                        return false;
                    }
                }
                return true;
            }
            catch (DALROTIXException err)
            {
                // This status code gets a plain warning instead of the full error dialog.
                if (err.StatusCode == 3162) //Addl. Label Files already like item.ini so cannot do this while we are in file sharing mode
                {
                    DALROTIXError.Warning("Cannot add custom fields, you may be in multi-user mode (you must be in single user mode)");
                }
                else
                {                    
                    using (DALROTIXError errorDialog = new DALROTIXError("Error when trying to work with custom field", err))
                    {
                        errorDialog.ShowDialog();
                    }
                }
                // Every exception path turns the field off and reports failure.
                workParm.Enabled = false;
                return false;
            }
            catch (Exception err)
            {
                using (DALROTIXError errorDialog = new DALROTIXError("Error when trying to work with custom field", err))
                {
                    errorDialog.ShowDialog();
                }
                workParm.Enabled = false;
                return false;
            }
        }
    }
}
