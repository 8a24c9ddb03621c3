/*
 * Builds one invoice for each run of consecutive rows that share a customer, and posts each
 * outcome to the good or bad result log. PostPreCheck resets the grouping state. PostProcess
 * closes the open invoice whenever the customer value changes, then looks the new customer up or
 * adds it and starts a fresh invoice. Each row then goes to AddDetail. PostPostCheck saves the
 * last open invoice, and Verify mode reports success without saving invoices or customers. Rows
 * are grouped only while they are adjacent, so a customer that reappears later gets a separate
 * invoice.
 */
using System;
using System.Linq;
using System.Data;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class ImportInvoice : ImportProcess
    {
        #region Local Variables...

        /// <summary>
        /// Invoice being built for the current customer run; SetupNewCustomer replaces it at every
        /// customer change.
        /// </summary>
        protected Invoice workInvoice;
        /// <summary>
        /// True while no invoice is open; PostPostCheck and PostProcess test it before calling
        /// AddInvoice.
        /// </summary>
        bool firstPayment;

        protected TelveNoParm localParm;

        protected string currentCustomer;
        /// <summary>
        /// Result of the customer lookup or add; AddInvoice saves nothing while it is false.
        /// </summary>
        protected bool validCustomer;

        #endregion

        public ImportInvoice(TelveNoParm inParm)
            : base(inParm)
        {
            localParm = inParm;
        }

        #region Overridable Functions

        public virtual bool Sorted { get { return false; } }
        public virtual string SortString { get { return null; } }

        #endregion

        protected override bool PostPreCheck(out string message)
        {
            message = "";	// an error message to return to caller

            //--------------------------------------------
            firstPayment = true;
            currentCustomer = "";
            validCustomer = false;

            // These three headings label the counter, invoice name and total that AddInvoice
            // posts.
            goodResult.Option001Heading = badResult.Option001Heading = "Record #";
            goodResult.Option002Heading = badResult.Option002Heading = "Invoice";
            goodResult.Option003Heading = badResult.Option003Heading = "Amount";

            //--------------------------------------------

            return true;
        }

        protected override void PostPostCheck()
        {
            if (! firstPayment)
            {
                AddInvoice();
            }
        }

        protected override void PostProcess(DataRow workingRow)
        {
            string message = "";
            bool addedCustomer = false;
            bool goodKey;

            string invoiceNum = ParseDataRow(workingRow, "Invoice", out goodKey);


            string customer = CustomerRef(workingRow);
            if (DALROTIXConvert.IsBlank(customer))
            {
                return;
            }

            try
            {
                // For rows with customers A, A, B, row 1 opens A, row 3 saves A's invoice and
                // opens B, and PostPostCheck saves B.
                if (customer != currentCustomer)
                {
                    addedCustomer = true;

                    if (! firstPayment)
                    {
                        AddInvoice();
                        // Reset here so that a failed lookup below leaves no open invoice;
                        // SetupNewCustomer sets both values again.
                        firstPayment = true;
                        currentCustomer = "";
                    }

                    Customer cust = new Customer(localParm.CurrentSession);
                    validCustomer = cust.Find(customer);
                    if (!validCustomer)
                    {
                        if (localParm.InvoiceAddCustomer.Enabled)
                        {
                            // In Verify mode a missing customer counts as added without being
                            // created.
                            if (Verify)
                            {
                                validCustomer = true;
                            }
                            else
                            {
                                validCustomer = cust.Add(customer, out message);
                            }

                            if (validCustomer)
                            {
                                goodResult.Post(ENLogRequest.OPERATION, customer, enResultStatus.pass, "Customer added", Counter.ToString());
                            }
                            else
                            {
                                badResult.Post(ENLogRequest.COUNTER_ONLY, customer, enResultStatus.error, "Cannot add customer: " + message, Counter.ToString());
                            }
                        }
                        else
                        {
                            badResult.Post(ENLogRequest.COUNTER_ONLY, customer, enResultStatus.invalid, "Customer not found", Counter.ToString());
                        }
                    }
                }

                // This runs even when the customer is invalid, so the rows still collect details,
                // which AddInvoice then drops because validCustomer is false.
                if (addedCustomer)
                {
                    SetupNewCustomer(customer);
                }
                // The base AddDetail adds nothing, so a subclass must fill DetailLines or
                // AddInvoice reports no valid details.
                AddDetail(workingRow);
            }
            catch (Exception ex)
            {
                // The row's error is posted with an empty reference, and grouping state changed
                // before the throw is kept.
                badResult.Post(ENLogRequest.COUNTER_ONLY, "", enResultStatus.error, ex.Message, Counter.ToString());
            }
        }

        protected virtual void SetupNewCustomer(string customerName)
        {
            firstPayment = false;
            currentCustomer = customerName;

            workInvoice = new Invoice(localParm.CurrentSession);

            workInvoice.CustomerName = customerName;
            workInvoice.IsToBePrinted = true;

            if (localParm.InvoiceTemplate.Enabled)
            {
                workInvoice.Template = localParm.InvoiceTemplate.ParmValue;
            }
        }

        /// <summary>
        /// Saves the open invoice only for a valid customer. An invoice with no detail lines is
        /// reported as invalid, not saved.
        /// </summary>
        protected virtual void AddInvoice()
        {
            string message = "";
            if (validCustomer)
            {
                try
                {
                    bool success;

                    if (workInvoice.DetailLines.Count < 1)
                    {
                        badResult.Post(ENLogRequest.COUNTER_ONLY, workInvoice.CustomerName, enResultStatus.invalid, "No valid details for invoice", Counter.ToString());
                    }
                    else
                    {
                        if (Verify)
                        {
                            success = true;
                            // Verify mode names the invoice "TBA" so the posted result has a name
                            // without a real save.
                            workInvoice.SetName("TBA");
                        }
                        else
                        {
                            success = workInvoice.Add(null, out message);
                        }

                        if (success)
                        {
                            goodResult.Post(ENLogRequest.OPERATION, workInvoice.CustomerName, enResultStatus.pass, "Invoice added", Counter.ToString(), workInvoice.FullName, workInvoice.AmountTotal.ToString());
                        }
                        else
                        {
                            badResult.Post(ENLogRequest.COUNTER_ONLY, workInvoice.CustomerName, enResultStatus.error, message, Counter.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Posted with a request value of 0 instead of COUNTER_ONLY.
                    badResult.Post(0, workInvoice.CustomerName, enResultStatus.error, ex.Message, Counter.ToString());
                }
            }
        }

        protected virtual void AddDetail(DataRow workingRow)
        {
        }
        /// <summary>
        /// Default source of the grouping key is the "Customer" column; subclasses can override it.
        /// </summary>
        protected virtual string CustomerRef(DataRow workingRow)
        {
            bool goodKey;
            return ParseDataRow(workingRow, "Customer", out goodKey);
        }
    }
}
