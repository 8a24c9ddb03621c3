/*
 * Holds the company-level record read from a CompanyQueryRs response, for use as reference data
 * rather than for editing. The private XML constructor calls TransferIn, which first resets every
 * field through Clear to empty strings and blank Address objects. It then copies each recognised
 * child element onto a field. DataRecord uses AddToDataSet and RecordRow to turn the current
 * fields into a DALROTIXCompany typed data set with a single CompanyData row. Overrides supply the
 * base class with the query request and response names, object type, List class and minimum
 * version 1.0.
 */
using System;

#region using Data and XMLns

using System.Xml;

#endregion

namespace DALROTIX
{
    namespace Quick
    {
        /// <summary>
        /// Company File
        /// This is a file with limited use as an "object" but rather must be viewed as reference information for data entry.
        /// </summary>
        public class Company
            :
            BaseFileObject
        {
            /// <summary>
            /// Instantiate the class.
            /// </summary>
            /// <remarks>
            /// The constructor creates the object.
            /// </remarks>
            /// <param name="inSession">The current session</param>
            public Company(Session inSession)
                :
                    base("", inSession)
            {
                // Clear gives every string field "" and every address a new Address, so a freshly
                // built object never returns null from these getters before data is loaded.
                this.Clear();
            }


            /// <summary>
            /// Instantiate the class.
            /// </summary>
            /// <remarks>
            /// The internal constructor creates the object from the XML stored.
            /// </remarks>
            /// <param name="inData">The XML that contains the data</param>
            /// <param name="inSession">The current session</param>
            private Company(
                XmlNode inData,
                Session inSession)
                :
                    base("", inSession)
            {
                // No separate Clear is needed here because TransferIn calls it first; a null or
                // childless node leaves the cleared defaults in place.
                this.TransferIn(inData);
            }

            #region      IsSampleCompany -bool
            /// <summary>
            /// Filled from the IsSampleCompany element through xmlToBool; false after Clear.
            /// </summary>
            public bool IsSampleCompany { get; set; }
            #endregion

            #region      LegalCompanyName -String
            private string fldLegalCompanyName;
            public string LegalCompanyName
            {
                get { return this.fldLegalCompanyName; }
                set
                {
                    // The setter passes the value through maxString with a limit of 59, but
                    // TransferIn writes fldLegalCompanyName directly, so a 70-character name read
                    // from XML is kept whole while the same name set through this property goes
                    // through maxString.
                    this.fldLegalCompanyName = BaseFileObject.maxString(value, 59);
                }
            }
            #endregion
            #region      CompanyAddress -Address
            /// <summary>CompanyAddress on invoice forms</summary>
            public Address CompanyAddress { get; set; }

            #endregion

            #region      LegalAddress -Address
            /// <summary> LegalAddress on tax forms, etc</summary>
            public Address LegalAddress { get; set; }

            #endregion

            #region      CompanyAddressForCustomer -Address
            /// <summary>CompanyAddress$ForCustomer (for shipping address?)</summary>
            public Address CompanyAddressForCustomer { get; set; }

            #endregion

            #region      Phone -String
            private string       fldPhone;
            public string    Phone        
            {
                get { return this.fldPhone; }
                set
                {
                    // Phone and Fax share the 51 limit; like the other string fields, values read
                    // from XML bypass it.
                    this.fldPhone = BaseFileObject.maxString(value, 51);
                }
            }
            #endregion

            #region      Fax -String
            private string       fldFax;
            public string    Fax          
            {
                get { return this.fldFax;  }
                set
                {
                    this.fldFax = BaseFileObject.maxString(value, 51);
                }
            }
            #endregion

            #region      Email -String
            private string       fldEmail;
            public string    Email        
            {
                get { return this.fldEmail;  }
                set
                {
                    // Email takes the largest limit here, 1023; CompanyWebSite takes 128,
                    // CompanyType 255, EIN 20 and SSN 11.
                    this.fldEmail = BaseFileObject.maxString(value, 1023);
                }
            }
            #endregion

            #region      CompanyWebSite -String
            private string       fldCompanyWebSite;
            public string    CompanyWebSite   
            {
                get { return this.fldCompanyWebSite;  }
                set
                {
                    this.fldCompanyWebSite = BaseFileObject.maxString(value, 128);
                }
            }
            #endregion

            /// <summary>
            /// Read-only from outside: only TransferIn fills this field, from the
            /// FirstMonthFiscalYear element, and Clear resets it to "".
            /// </summary>
            private string fldFirstMonthFiscalYear;
            /// <summary>First month fiscal year</summary>
            public string FirstMonthFiscalYear { get { return this.fldFirstMonthFiscalYear; } }

            /// <summary>
            /// Same rule as the fiscal-year field: set only by TransferIn and copied as text into
            /// the data row.
            /// </summary>
            private string fldFirstMonthIncomeTaxYear;
            /// <summary>First month income tax year</summary>
            public string FirstMonthIncomeTaxYear { get { return this.fldFirstMonthIncomeTaxYear; } }

            #region      CompanyType -String
            private string       fldCompanyType;
            public string    CompanyType      
            {
                get { return this.fldCompanyType;  }
                set
                {
                    this.fldCompanyType = BaseFileObject.maxString(value, 255);
                }
            }
            #endregion

            #region      EIN -String
            private string       fldEIN;
            public string    EIN              
            {
                get { return this.fldEIN;  }
                set
                {
                    this.fldEIN = BaseFileObject.maxString(value, 20);
                }
            }
            #endregion

            #region      SSN -String
            private string       fldSSN;
            public string    SSN              
            {
                get { return this.fldSSN;  }
                set
                {
                    this.fldSSN = BaseFileObject.maxString(value, 11);
                }
            }
            #endregion

            #region      TaxForm -String
            private string       fldTaxForm;
            #endregion

            /// <summary>
            /// A record of the lookups that are in QuickBooks
            /// </summary>
            /// <returns>A data set suitable for binding</returns>
            public DALROTIXCompany DataRecord()
            {
                // Each call builds a new data set holding exactly one CompanyData row, so earlier
                // results are not shared or appended to.
                DALROTIXCompany Target = new DALROTIXCompany();
                // outerloop is 0 and no filters are passed.
                this.AddToDataSet(Target, 0);
                return Target;
            }

            /// <summary>
            /// A typed row set of the account.
            /// </summary>
            /// <param name="dsTarget">The data set that will receive this item.</param>
            /// <param name="outerloop">The number of times to look recursively (currently 0)</param>
            protected virtual void AddToDataSet(DALROTIXCompany dsTarget, int outerloop
                , params Filter[] qryFilter)
            {
                DALROTIXCompany.CompanyDataRow AppendRow;
                // RecordRow only creates and fills the row; the Add on the next line is what
                // attaches it to the table, so calling RecordRow alone leaves CompanyData empty.
                AppendRow = this.RecordRow(dsTarget, outerloop);
                dsTarget.CompanyData.Rows.Add(AppendRow);
            }

            public override enQBProduct QBProductRequired()
            {
                return enQBProduct.Pro;
            }
            /// <summary>
            /// Returns a row of the specific typed row.
            /// </summary>
            /// <param name="dsTarget">The Target to be used, note that the place to make this row is that Typed DataSets Table to add rows function.</param>
            /// <param name="loop">The number of time to run recursively.</param>
            /// <returns>A blank row of the appropriate type.</returns>
            protected virtual DALROTIXCompany.CompanyDataRow RecordRow(DALROTIXCompany dsTarget, int loop)
            {
                // NewCompanyDataRow gives a row shaped by the table's columns but not yet in its
                // Rows collection.
                DALROTIXCompany.CompanyDataRow AppendRow = dsTarget.CompanyData.NewCompanyDataRow();

                // If any assignment throws, the message is logged and the partly filled row is
                // still returned; columns after the failing assignment keep their row defaults.
                try
                {
                    AppendRow.OpenCompanyName = this.FullName;
                    // Clear leaves all three addresses non-null, but the public setters accept
                    // null, so each null address is written as "" instead of dereferencing Block.
                    if (this.CompanyAddress == null)
                    {
                        AppendRow.Address = "";
                    }
                    else
                    {
                        AppendRow.Address = this.CompanyAddress.Block;
                    }
                    if (this.LegalAddress == null)
                    {
                        AppendRow.LegalAddress = "";
                    }

                    else
                    {
                        AppendRow.LegalAddress = this.LegalAddress.Block;
                    }
                    if (this.CompanyAddressForCustomer == null)
                    {
                        AppendRow.ShipAddress = "";
                    }

                    else
                    {
                        AppendRow.ShipAddress = this.CompanyAddressForCustomer.Block;
                    }
                    // The contact fields are copied as held; IsSampleCompany, LegalCompanyName,
                    // CompanyType, EIN and SSN are not written to the row.
                    AppendRow.Phone = this.Phone;
                    AppendRow.Fax = this.Fax;
                    AppendRow.Email = this.Email;
                    AppendRow.WebSite = this.CompanyWebSite;
                    AppendRow.FirstMonthFiscalYear = this.fldFirstMonthFiscalYear;
                    AppendRow.FirstMonthIncomeTaxYear = this.fldFirstMonthIncomeTaxYear;

                }
                catch (Exception Exp)
                {
                    DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                }
                return AppendRow;
            }



            #region abstract methods

            protected override void UpdateCustomFieldDefinitions()
            {
                //Do Nothing for now
            }

            /// <summary>
            /// The base query logic uses this request name and the matching response name below to
            /// build and read the company query.
            /// </summary>
            protected override string QueryRequest()
            {
                return "CompanyQueryRq";
            }

            protected override string QueryResponse()
            {
                return "CompanyQueryRs";
            }

            public override enObjectType ObjectType()
            {
                return enObjectType.Company;
            }

            protected override enObjectClass ObjectClass()
            {
                return enObjectClass.List;
            }

            /// <summary>
            /// Transfers in the data from the XML.
            /// </summary>
            /// <param name="inData">The daata.</param>
            protected override void TransferIn(XmlNode inData)
            {
                // Clearing first means an element missing from this XML reverts its field to the
                // default instead of keeping a value from an earlier load.
                Clear();
                // originalData keeps the node even when it is null or has no children, before
                // either early return.
                originalData = inData;
                if (null == inData)
                {
                    return;
                }

                if (false == inData.HasChildNodes)
                {
                    return;
                }

                //guarded by null reference check
                XmlNodeList XMLNodes = inData.ChildNodes;

                // Element names are matched exactly and case-sensitively, and unrecognised
                // elements are skipped; each element has its own try, so one bad value is logged
                // and the remaining elements are still read.
                foreach (XmlNode XMLnd in XMLNodes)
                {
                    try
                    {
                        if (XMLnd.Name.Equals("CompanyName"))
                        {
                            // CompanyName is stored through SetName, and RecordRow later reads it
                            // back as FullName for the OpenCompanyName column.
                            this.SetName(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("IsSampleCompany"))
                        {
                            this.IsSampleCompany = xmlToBool(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("LegalCompanyName"))
                        {
                            this.fldLegalCompanyName = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("Address"))
                        {
                            // Each address element replaces the blank Address that Clear created.
                            this.CompanyAddress = new Address(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("LegalAddress"))
                        {
                            this.LegalAddress = new Address(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("CompanyAddressForCustomer"))
                        {
                            this.CompanyAddressForCustomer = new Address(XMLnd);
                        }
                        else if (XMLnd.Name.Equals("Phone"))
                        {
                            this.fldPhone = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("Fax"))
                        {
                            this.fldFax = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("Email"))
                        {
                            this.fldEmail = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("CompanyWebSite"))
                        {
                            this.fldCompanyWebSite = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("FirstMonthFiscalYear"))
                        {
                            this.fldFirstMonthFiscalYear = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("FirstMonthIncomeTaxYear"))
                        {
                            this.fldFirstMonthIncomeTaxYear = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("CompanyType"))
                        {
                            this.fldCompanyType = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("EIN"))
                        {
                            this.fldEIN = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("SSN"))
                        {
                            this.fldSSN = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("TaxForm"))
                        {
                            this.fldTaxForm = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("DataExtRet"))
                        {
                            // No element in this loop calls SetID, so the extension is tagged with
                            // whatever ID the base object holds after base.Clear.
                            DataExtTransaction dataExt
                                = new DataExtTransaction(XMLnd, this.ObjectType(), this.ID, "");
                            this.dataExtensions.Add(dataExt);
                        }
                    }
                    catch (Exception Exp)
                    {
                        DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                    }
                }
            }

            #endregion

            protected void Clear()
            {
                // Base state is reset before the company fields so both levels start empty
                // together.
                base.Clear();
                this.IsSampleCompany = false;
                this.fldLegalCompanyName = "";
                this.CompanyAddress = new Address();
                this.LegalAddress = new Address();
                this.CompanyAddressForCustomer = new Address();
                this.fldPhone = "";
                this.fldFax = "";
                this.fldEmail = "";
                this.fldCompanyWebSite = "";
                this.fldCompanyType = "";
                this.fldEIN = "";
                this.fldSSN = "";
                this.fldTaxForm = "";
                this.fldFirstMonthIncomeTaxYear = "";
                this.fldFirstMonthFiscalYear = "";
            }

            protected override XmlNodeList Query(params Filter[] inFilter)
            {
                // Delegates to the base Query overload with this class's minimum level, 1.0.
                return Query(MinLevel(), inFilter);
            }

            public override bool PassMinLevel()
            {
                // Compares the session's version against 1.0, the same level Query passes.
                return this.CurrentSession.VersionTest(Company.MinLevel());
            }

            public static double MinLevel() { return 1.0; }


            public override string ClassName() { return "Company"; }
        }

    }

}
