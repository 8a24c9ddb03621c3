/*
 * Imports invoice records from XML into the accounting session, one invoice element per call to
 * Process. Process reads the header, customer, credit card and detail elements into per-invoice
 * fields and an Invoice object. It then checks the class, finds, renames or adds the customer, and
 * adds the invoice. Custom fields are written only after the invoice exists. Every outcome
 * (notice, warning or error) goes through processResult, which appends a row to the Result data
 * set. Each row is tagged with the company, customer and job identifiers held in the shared fields
 * at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX
{
    /// <summary>
    /// One instance can handle many invoice nodes. Process resets the per-invoice fields on each
    /// call, while Result keeps adding rows across calls.
    /// </summary>
    public class TELBEBEXImportInvoice
    {
        /// <summary>
        /// These two constants are the pass phrase and init vector given to RijndaelEnhanced when
        /// processCreditCard decrypts the card number.
        /// </summary>
        private const string passPhrase = "<PASS_PHRASE>"; 
        private const string initVector = "<INIT_VECTOR>"; 

        /// <summary>
        /// These fields hold state for the current invoice and are cleared at the start of Process.
        /// processResult copies companyCode, customerCode and both job fields into every result
        /// row, so a row logged partway through parsing carries only the values read so far.
        /// </summary>
        private string companyCode = "";
        private string customerCode = "";
        private string fldTELBEBEXJobID = "";
        private string fldTELBEBEXJobNo = "";
        /// <summary>
        /// This holds the card number as received. When decryption is on, processCreditCard treats
        /// it as ciphertext.
        /// </summary>
        private string fldCreditCardNumber = "";
        private string fldCreditCardNameOnCard = "";
        private string fldCreditCardAddress = "";
        private string fldCreditCardPostalCode = "";
        private string fldCreditCardType = "";
        private string fldSAFEID = "";
        private int fldCreditCardExpirationMonth = 0;
        private int fldCreditCardExpirationYear = 0;
        /// <summary>
        /// Set when a CreditCard element with children is seen. processCreditCard does nothing
        /// while it is false.
        /// </summary>
        private bool foundCreditCardInfo = false;
        
        /// <summary>
        /// Result rows from every Process call build up here, and the Result property exposes them.
        /// </summary>
        private DataTELBEBEX dsImportResult;
        private DALROTIX.Quick.Session localSession;
        private TelveNoParm companyParm;
        /// <summary>
        /// This list of active items is loaded once in the constructor. The ProductID lookup in
        /// FindItem does not see items added to the session later.
        /// </summary>
        private SortedList<string, DALROTIX.Quick.Item> itemList;

        public TELBEBEXImportInvoice(DALROTIX.Quick.Session inSession, TelveNoParm inParm)
        {
            dsImportResult = new DataTELBEBEX();
            localSession = inSession;
            companyParm = inParm;
            // A working Item object is created only to fetch the sorted list of active items.
            DALROTIX.Quick.Item workItem = new DALROTIX.Quick.Item(localSession);
            this.itemList = workItem.SortList(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Active));
        }
        public DataTELBEBEX Result
        {
            get { return dsImportResult; }
        }
        /// <summary>
        /// Writes the SAFE ID to the customer's mapped custom field, but only when a non-empty
        /// value was read. The service message comes back through the ref argument, and a failure
        /// is logged as a warning without stopping the import.
        /// </summary>
        private void AddSAFEID(ref string message, DALROTIX.Quick.Customer checkCustomer)
        {
            if (fldSAFEID.Length > 0)
            {
                if (!checkCustomer.updateField(companyParm.mapSAFEID(), fldSAFEID, out message))
                {
                    processResult(enDALROTIXResult.Warning, "Cannot update SAFEID", message);
                }

            }
        }
        /// <summary>
        /// Parses one invoice node and adds it together with its customer. Any early return leaves
        /// the invoice unsaved, and an exception anywhere is caught below and logged as an error
        /// row.
        /// </summary>
        public void Process(XmlNode nodeA)
        {
            String fldResult;

            DALROTIX.Quick.Invoice newQuery;
            DALROTIX.Quick.Address CustomerBillAddress = new DALROTIX.Quick.Address();
            DALROTIX.Quick.Address CustomerShipAddress = new DALROTIX.Quick.Address();
            String CustomerFirstName = "";
            String CustomerLastName = "";
            String CustomerEmail = "";
            String CustomerCompany = "";
            String CustomerName = "";
            DALROTIX.Quick.QBClass workClass;
            DALROTIX.Quick.Customer workCustomer;
            String developmentValue = "";

            #region Validation
            // A null node returns without logging anything, unlike a node with no children.
            if (nodeA == null) return;
            if (!nodeA.HasChildNodes)
            {
                processResult(enDALROTIXResult.Error, "Invoice record has no children", "");
                return;
            }

            // Clear the previous invoice's values so that result rows and card data do not carry
            // over into this one.
            this.fldTELBEBEXJobNo = "";
            this.fldTELBEBEXJobID = "";
            this.customerCode = "";
            this.companyCode = "";
            this.foundCreditCardInfo = false;
            this.fldCreditCardNumber = "";
            fldCreditCardExpirationMonth = 0;
            fldCreditCardExpirationYear = 0;
            this.fldCreditCardNameOnCard = "";
            this.fldCreditCardAddress = "";
            this.fldCreditCardPostalCode = "";
            this.fldCreditCardType = "";
            this.fldSAFEID = "";

            #endregion Validation

            #region Invoice Header
            try
            {
                newQuery = new DALROTIX.Quick.Invoice(localSession);
                // The template is applied only when the company parameter enables it. Otherwise
                // the Invoice default stands.
                if (companyParm.Template.Enabled)
                {
                    newQuery.Template = companyParm.Template.Value;
                }
                XmlNodeList nodeInvoiceList = nodeA.ChildNodes;
                // Child elements are matched by exact, case-sensitive name and processed in
                // document order. Unknown names are ignored, and a repeated element overwrites the
                // earlier value.
                foreach (XmlNode nodeItem in nodeInvoiceList)
                {
                    if (nodeItem.Name.Equals("JobID"))
                    {
                        fldTELBEBEXJobID = nodeItem.InnerText;
                    }
                    else if (nodeItem.Name.Equals("TELBEBEXJob"))
                    {
                        fldTELBEBEXJobNo = nodeItem.InnerText;
                    }
                    else if (nodeItem.Name.Equals("PropertyID"))
                    {
                        newQuery.FOB = nodeItem.InnerText;
                    }
                    else if (nodeItem.Name.Equals("CompanyCode"))
                    {
                        companyCode = nodeItem.InnerText;
                        // CompanyCode becomes the invoice class, which is checked against existing
                        // classes after the loop.
                        newQuery.Class = companyCode;
                    }
                    else if (nodeItem.Name.Equals("Customer"))
                    {
                        #region Customer Header
                        if (nodeItem.HasChildNodes)
                        {
                            XmlNodeList customerDetails = nodeItem.ChildNodes;
                            foreach (XmlNode customerItem in customerDetails)
                            {
                                if (customerItem.Name.Equals("CustomerID"))
                                {
                                    // CustomerID is both the invoice customer name and the first
                                    // key used to look up an existing customer.
                                    newQuery.CustomerName = customerItem.InnerText;
                                }
                                else if (customerItem.Name.Equals("CustomerCode"))
                                {
                                    customerCode = customerItem.InnerText;
                                }
                                else if (customerItem.Name.Equals("CustomerFirstName"))
                                {
                                    CustomerFirstName = customerItem.InnerText;
                                }
                                else if (customerItem.Name.Equals("CustomerLastName"))
                                {
                                    CustomerLastName = customerItem.InnerText;
                                    // The full name is built when the last name arrives, using
                                    // whatever first name has already been read. For example,
                                    // first "Ann" then last "Lee" gives "Ann Lee". If the first
                                    // name comes later, it is left out.
                                    CustomerName = string.Format("{0} {1}", CustomerFirstName, CustomerLastName);
                                    // Name and company lines go into both addresses before any
                                    // AddressLine from processAddress. Their order therefore
                                    // follows the order of the XML elements.
                                    CustomerBillAddress.AddAddressLine(CustomerName);
                                    CustomerShipAddress.AddAddressLine(CustomerName);
                                }
                                else if (customerItem.Name.Equals("CustomerCompany"))
                                {
                                    CustomerCompany = customerItem.InnerText;
                                    CustomerBillAddress.AddAddressLine(CustomerCompany);
                                    CustomerShipAddress.AddAddressLine(CustomerCompany);
                                }
                                else if (customerItem.Name.Equals("CustomerEmail"))
                                {
                                    CustomerEmail = customerItem.InnerText;
                                }
                                else if (customerItem.Name.Equals("CustomerBillAddress"))
                                {
                                    processAddress(CustomerBillAddress, customerItem);
                                }
                                else if (customerItem.Name.Equals("CustomerShipAddress"))
                                {
                                    processAddress(CustomerShipAddress, customerItem);
                                }
                            }
                        }
                        else
                        {
                            // A Customer element with no children stops this invoice with an
                            // error, and nothing is added.
                            processResult(enDALROTIXResult.Error, "Empty Customer", "No customer details in Customer element");
                            return;
                        }
                        #endregion Customer Header
                    }
                    else if (nodeItem.Name.Equals("PropertyAddress"))
                    {
                        newQuery.PONumber = nodeItem.InnerText;
                    }
                    else if (nodeItem.Name.Equals("StudioCompleteDate"))
                    {
                        // StudioCompleteDate becomes the transaction date through xmlToDateTime.
                        newQuery.TxnDate = DALROTIX.Quick.BaseFileObject.xmlToDateTime(nodeItem.InnerText);
                    }
                    else if (nodeItem.Name.Equals("Development"))
                    {
                        // The Development value is kept for the custom field written after the
                        // invoice is added.
                        developmentValue = nodeItem.InnerText;
                    }
                    else if (nodeItem.Name.Equals("CreditCard"))
                    {
                        #region Customer Credit Card
                        if (nodeItem.HasChildNodes)
                        {
                            XmlNodeList ccDetails = nodeItem.ChildNodes;
                            foreach (XmlNode ccItem in ccDetails)
                            {
                                if (ccItem.Name.Equals("CreditCardNumber"))
                                {
                                    fldCreditCardNumber = ccItem.InnerText;
                                }
                                else if (ccItem.Name.Equals("ExpirationMonth"))
                                {
                                    fldCreditCardExpirationMonth = DALROTIX.Quick.BaseFileObject.xmlToInt(ccItem.InnerText);
                                }
                                else if (ccItem.Name.Equals("ExpirationYear"))
                                {
                                    fldCreditCardExpirationYear = DALROTIX.Quick.BaseFileObject.xmlToInt(ccItem.InnerText);
                                }
                                else if (ccItem.Name.Equals("NameOnCard"))
                                {
                                    fldCreditCardNameOnCard = ccItem.InnerText;
                                }
                                else if (ccItem.Name.Equals("CreditCardAddress"))
                                {
                                    fldCreditCardAddress = ccItem.InnerText;
                                }
                                else if (ccItem.Name.Equals("CreditCardPostal"))
                                {
                                    fldCreditCardPostalCode = ccItem.InnerText;
                                }
                                else if (ccItem.Name.Equals("CreditCardType"))
                                {
                                    fldCreditCardType = ccItem.InnerText;
                                }
                                else if (ccItem.Name.Equals("SAFEID"))
                                {
                                    fldSAFEID = ccItem.InnerText;
                                }
                            }
                            // The flag is set even if none of the child names matched.
                            // processCreditCard then works with the blank or zero defaults.
                            foundCreditCardInfo = true;
                        }
                        else
                        {
                            // An empty CreditCard element only logs a warning, and the import
                            // continues without card data.
                            processResult(enDALROTIXResult.Warning, "Empty Credit Card", "No details in Credit Card element");
                        }
                        #endregion Customer Credit Card
                    }
                    else if (nodeItem.Name.Equals("InvoiceDetail"))
                    {
                       // Each detail is resolved and attached as it is met. If any detail fails,
                       // the whole invoice is abandoned before the customer or invoice is saved.
                       if (!processInvoiceDetail(newQuery, nodeItem)) return;
                    }
                }

                #endregion Invoice Header

                #region Process Customer Header

                // Make sure the Class is entered
                workClass = new DALROTIX.Quick.QBClass(localSession);
                // The class named by CompanyCode must already exist. Otherwise an error is logged
                // and nothing is added.
                if (!workClass.Find(newQuery.Class))
                {
                    // Bad class name
                    processResult(enDALROTIXResult.Error, "Class not found", "");
                    return;
                }

                // Find the customer in the exchange
                fldResult = "";
                workCustomer = new DALROTIX.Quick.Customer(localSession);
                // The first lookup searches active customers by the CustomerID full name.
                if (workCustomer.Find(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.FullName, newQuery.CustomerName), new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Active)))
                {
                    // The SAFE ID is written straight to the found customer. The customer itself
                    // is updated only when processCreditCard reports that it changed card fields.
                    AddSAFEID(ref fldResult, workCustomer);
                    if (processCreditCard(workCustomer))
                    {
                        workCustomer.Update(out fldResult);
                    }
                }
                else
                {
                    // Find the old style of customer with no contact name
                    String oldCustomerName = string.Format("{0}, {1}", CustomerLastName, CustomerFirstName);
                    if (workCustomer.Find(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.FullName, oldCustomerName), new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Active)))
                    {
                        // update the old style records to the new one and then rename it to the new style
                        workCustomer.Name = newQuery.CustomerName;
                        processCreditCard(workCustomer);
                        workCustomer.Update(out fldResult);
                        if (workCustomer.Find(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.FullName, newQuery.CustomerName), new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Active)))
                        {
                            AddSAFEID(ref fldResult, workCustomer);
                        }
                    }
                    else
                    {
                        // Add the customer
                        workCustomer.FirstName = CustomerFirstName;
                        workCustomer.LastName = CustomerLastName;
                        workCustomer.CompanyName = CustomerCompany;
                        workCustomer.Email = CustomerEmail;
                        workCustomer.BillAddress = CustomerBillAddress;
                        workCustomer.ShipAddress = CustomerShipAddress;
                        workCustomer.Terms = "Due on Receipt";
                        workCustomer.SalesRep = "TELBEBEX1";
                        // new customers will always have credit card info, because it is required to add a customer through SAFEPay
                        processCreditCard(workCustomer);
                        
                        // If the add fails, the invoice is abandoned with an error row that
                        // carries the service message.
                        if (workCustomer.Add(newQuery.CustomerName, out fldResult))
                        {
                            processResult(enDALROTIXResult.Notice, "Customer Added", workCustomer.Name);
                        }
                        else
                        {
                            processResult(enDALROTIXResult.Error, "Cannot add customer: " + workCustomer.Name, fldResult);
                            return;
                        }
                        // The SAFE ID can only be written once the customer exists, so this
                        // happens after Add.
                        AddSAFEID(ref fldResult, workCustomer);
                    }

                }

                #endregion Customer Header

                // The invoice is saved with its attached details. The custom fields below are
                // written only if this add succeeds.
                if (newQuery.Add(null, out fldResult))
                {
                    processResult(enDALROTIXResult.Notice, "Invoice Added", fldResult);
                    try
                    {
                        // Each custom field is written on its own, and a failure only logs a
                        // warning. The invoice stays added even if every field fails.
                        if (!newQuery.updateField(companyParm.mapTELBEBEXDevelopment(), developmentValue, out fldResult))
                        {
                            processResult(enDALROTIXResult.Warning, "Cannot add Description custom field", fldResult);
                        }
                        if (!newQuery.updateField(companyParm.mapTELBEBEXJobID(), this.fldTELBEBEXJobID, out fldResult))
                        {
                            processResult(enDALROTIXResult.Warning, "Cannot add Job ID custom field", fldResult);
                        }
                        if (!newQuery.updateField(companyParm.mapTELBEBEXJobNo(), this.fldTELBEBEXJobNo, out fldResult))
                        {
                            processResult(enDALROTIXResult.Warning, "Cannot add Job No custom field", fldResult);
                        }
                        if (!newQuery.updateField(companyParm.mapCustomerCode(), this.customerCode, out fldResult))
                        {
                            processResult(enDALROTIXResult.Warning, "Cannot add Customer Code custom field", fldResult);
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        // An exception while writing custom fields is logged as a warning, because
                        // the invoice is already saved.
                        processResult(enDALROTIXResult.Warning, "Cannot add a custom field value", ex.Message);
                    }
                }
                else
                {
                    processResult(enDALROTIXResult.Error, "Cannot add invoice", fldResult);
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception during parsing, lookup or saving is logged as an error,
                // and the invoice is not reported as added.
                processResult(enDALROTIXResult.Error, "Cannot process invoice", ex.Message);
            }
        }

        /// <summary>
        /// Copies the parsed card data onto the customer. It returns false, changing nothing, when
        /// card import is disabled or no CreditCard element had children. Otherwise it returns
        /// true, including after a decryption failure.
        /// </summary>
        private bool processCreditCard(DALROTIX.Quick.Customer checkCustomer)
        {

            // update selected fields
            if (!companyParm.CreditCard.Enabled) return false;
            if (!this.foundCreditCardInfo) return false;
            // Empty text fields are skipped so that existing values on the customer are kept.
            if (this.fldCreditCardNumber.Length > 0)
            {
                checkCustomer.CreditCardNumber = this.fldCreditCardNumber;
            }
            // Expiration month and year are always copied. When the elements were missing they are
            // 0.
            checkCustomer.CreditCardExpirationMonth = this.fldCreditCardExpirationMonth;
            checkCustomer.CreditCardExpirationYear = this.fldCreditCardExpirationYear;
            if (this.fldCreditCardNameOnCard.Length > 0)
            {
                checkCustomer.CreditCardExpirationYear = this.fldCreditCardExpirationYear;
            }
            if (this.fldCreditCardAddress.Length > 0)
            {
                checkCustomer.CreditCardAddress = this.fldCreditCardAddress;
            }
            if (this.fldCreditCardPostalCode.Length > 0)
            {
                checkCustomer.CreditCardPostalCode = this.fldCreditCardPostalCode;
            }
            if (this.fldCreditCardType.Length > 0)
            {
                checkCustomer.PreferredPaymentMethod = this.fldCreditCardType;
            }
            if (this.fldCreditCardNameOnCard.Length > 0)
            {
                checkCustomer.CreditCardNameOnCard = this.fldCreditCardNameOnCard;
            }
            // When encryption is off, or there is no number, the value assigned above stays as
            // received.
            if (companyParm.NoEncr.Enabled || this.fldCreditCardNumber.Length == 0) return true;
            try
            {
                // The number assigned above is replaced with its decrypted form.
                RijndaelEnhanced crypt = new RijndaelEnhanced(passPhrase, initVector);
                
                checkCustomer.CreditCardNumber = crypt.Decrypt(fldCreditCardNumber);
            }
            catch (Exception ex)
            {
                processResult(enDALROTIXResult.Warning, "Credit Card Decryption Error", ex.Message);
                // If decryption fails, the card number is blanked rather than stored as
                // ciphertext, and a warning is logged.
                checkCustomer.CreditCardNumber = "";
            }

            return true;

        }
        /// <summary>
        /// Fills an address from its child elements. Each AddressLine is appended after any lines
        /// already present, and an element with no children leaves the address unchanged.
        /// </summary>
        private void processAddress(DALROTIX.Quick.Address result, XmlNode nodeAddress)
        {
            if (nodeAddress.HasChildNodes)
            {
                XmlNodeList addressDetails = nodeAddress.ChildNodes;
                foreach (XmlNode addressItem in addressDetails)
                {
                    if (addressItem.Name.Equals("AddressLine"))
                    {
                        result.AddAddressLine(addressItem.InnerText);
                    }
                    else if (addressItem.Name.Equals("City"))
                    {
                        result.City = addressItem.InnerText;
                    }
                    else if (addressItem.Name.Equals("StateProv"))
                    {
                        result.State = addressItem.InnerText;
                    }
                    else if (addressItem.Name.Equals("ZipPostal"))
                    {
                        result.PostalCode = addressItem.InnerText;
                    }
                    else if (addressItem.Name.Equals("Country"))
                    {
                        result.Country = addressItem.InnerText;
                    }
                }
            }
        }
        /// <summary>
        /// Builds one invoice line from Item, Quantity and CustomerPay and attaches it to the
        /// invoice. It returns false, which makes Process abandon the invoice, when the element is
        /// empty or the item cannot be found.
        /// </summary>
        private bool processInvoiceDetail(DALROTIX.Quick.Invoice parentOrder, XmlNode nodeDetail)
        {
            double customerPay = 0;

            DALROTIX.Quick.InvoiceDetail newDetail = new DALROTIX.Quick.InvoiceDetail(localSession);

            // return false is we cannot get enough Detail information
            if (nodeDetail.HasChildNodes)
            {
                XmlNodeList DetailDetails = nodeDetail.ChildNodes;
                foreach (XmlNode DetailItem in DetailDetails)
                {
                    if (DetailItem.Name.Equals("Item"))
                    {
                        newDetail.ItemRefName = DetailItem.InnerText;
                    }
                    else if (DetailItem.Name.Equals("Quantity"))
                    {
                        newDetail.Quantity = DALROTIXConvert.Double(DetailItem.InnerText);
                    }
                    else if (DetailItem.Name.Equals("CustomerPay"))
                    {
                        // CustomerPay is stored as the line Amount. If it is missing, the amount
                        // stays 0.
                        customerPay = DALROTIXConvert.Double(DetailItem.InnerText);
                    }
                }
                newDetail.Amount = customerPay;
                // FindItem may replace ItemRefName with the matching item's full name before the
                // line is attached.
                if (FindItem(newDetail))
                {
                    parentOrder.AddDetail(newDetail, DALROTIX.Quick.enObjectType.Invoice);
                    return true;
                }
                else
                {
                    processResult(enDALROTIXResult.Error, "Cannot locate item", newDetail.ItemRefName);
                    return false;
                }
            }
            else
            {
                processResult(enDALROTIXResult.Warning, "Empty Detail", "No Detail details in Detail element");
                return false;
            }

        }
        /// <summary>
        /// Resolves a line's item. With ProductID enabled, it scans the cached items for one whose
        /// mapped custom field equals ItemRefName and swaps in that item's FullName. Otherwise it
        /// looks the name up directly. It returns false whenever the cache is null or empty, even
        /// when looking up by name.
        /// </summary>
        private bool FindItem(DALROTIX.Quick.InvoiceDetail workDetail)
        {
            if (itemList == null) return false;
            if (itemList.Count < 1) return false;
            if (companyParm.ProductID.Enabled)
            {
                foreach (KeyValuePair<string, DALROTIX.Quick.Item> kvp in itemList)
                {
                    var lookItem = kvp.Value;
                    var lookValue = lookItem.getField(companyParm.ProductID.MAP);
                    // Items with an empty ProductID field are skipped, so an empty ItemRefName
                    // never matches.
                    if (lookValue.Length > 0)
                    {
                        if (lookValue == workDetail.ItemRefName)
                        {
                            workDetail.ItemRefName = lookItem.FullName;
                            return true;
                        }
                    }
                }
                // With ProductID mapping on, an unmatched code fails here with no fallback to a
                // name lookup.
                return false;
            }
            
            // Find the 'name' ItemRef
            DALROTIX.Quick.Item requestItem = new DALROTIX.Quick.Item(localSession);
            return requestItem.Find(workDetail.ItemRefName);
        }
        /// <summary>
        /// Appends one row to the result table. The row is tagged with the invoice identifiers held
        /// in the shared fields when the call is made.
        /// </summary>
        public void processResult(enDALROTIXResult type, string message, string description)
        {
            DataTELBEBEX.ResultDataRow newResult = dsImportResult.ResultData.NewResultDataRow();
            newResult.Type = type.ToString();
            newResult.Message = message;
            newResult.Description = description;
            newResult.CompanyCode = companyCode;
            newResult.CustomerCode = customerCode;
            newResult.TELBEBEXJobID = fldTELBEBEXJobID;
            newResult.TELBEBEXJobNo = fldTELBEBEXJobNo;
            dsImportResult.ResultData.AddResultDataRow(newResult);
        }

    }
}
