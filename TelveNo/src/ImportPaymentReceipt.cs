/*
 * Records payment receipts from rows and applies each amount to an invoice found by its number. By
 * default every accepted row becomes its own payment and is saved at once. When CheckAggregate is
 * on, consecutive rows that share a customer and reference go into one payment, which is saved
 * when either value changes or in PostPostCheck. A row is accepted when its amount is positive,
 * its invoice exists and has an open balance, and it passes the optional customer cross-check.
 * Accepted rows are held in holdDetails and logged only after the payment's save outcome is known.
 */
using System;
using System.Data;

using DALROTIX.Quick;

namespace DALROTIX
{
    public class ImportPaymentReceipt : ImportProcess
    {
        #region Local Variables...

        bool firstPayment;
        string currentCustomer;
        /// <summary>
        /// Reference of the payment being aggregated; a change starts a new payment.
        /// </summary>
        string currentCheck;

        /// <summary>
        /// Payment being built; PostProcess adds details to it and AddPayment saves it.
        /// </summary>
        PaymentReceipt paymnt;
        Invoice workInvoice;

        TelveNoParm localParm;

        /// <summary>
        /// Result entries for the details accepted into the current payment, posted by AddPayment
        /// after the save.
        /// </summary>
        System.Collections.ArrayList holdDetails;
        
        #endregion

        public ImportPaymentReceipt(TelveNoParm inParm)
            : base(inParm)
        {
            localParm = inParm;
        }

        protected override bool PostPreCheck(out string message)
        {
            message = "";	// an error message to return to caller

            //--------------------------------------------
            firstPayment = true;
            currentCheck = "";
            currentCustomer = "";

            // Created here so AddPayment's count check works even if no payment was ever started.
            holdDetails = new System.Collections.ArrayList();

            goodResult.Option001Heading = badResult.Option001Heading = "Record #";
            goodResult.Option002Heading = badResult.Option002Heading = "Customer";
            goodResult.Option003Heading = badResult.Option003Heading = "Invoice";
            goodResult.Option004Heading = badResult.Option004Heading = "Amount";
            goodResult.Option005Heading = badResult.Option005Heading = "Memo";

            // Writes the two option settings to the good log as info lines.
            goodResult.Post(ENLogRequest.OPERATION, "Info", enResultStatus.pass, "Check Aggregate:" + localParm.CheckAggregate.Enabled.ToString());
            goodResult.Post(ENLogRequest.OPERATION, "Info", enResultStatus.pass, "Customer CrossCheck:" + localParm.CheckCrossCheckCustomerID.Enabled.ToString());
            
            //--------------------------------------------

            return true;
        }

        protected override void PostPostCheck()
        {
            // Without aggregation each payment is already saved in PostProcess, so only an
            // aggregated open payment is left to save.
            if ((! firstPayment) && (localParm.CheckAggregate.Enabled))
            {
                AddPayment();
            }
        }

        /// <summary>
        /// Payments are a little weird.  We can either aggregate one payment and multiple 
        /// invoice lines and add one payment with the total...OR we can add one payment
        /// per invoice line.  We're going to do the latter as default and aggregate only 
        /// if the checkbox is checked (which sets a hidden parm).
        /// </summary>
        /// <param name="workingRow"></param>
        protected override void PostProcess(DataRow workingRow)
        {
            bool success, goodKey;
            bool makeNewPayment = false;
            string reference;

            string message = "";

            string invoiceNum = ParseDataRow(workingRow, "Invoice", out goodKey);
            string customer = ParseDataRow(workingRow, "Customer", out goodKey);
            string memo = ParseDataRow(workingRow, "Memo", out goodKey);

            reference = ParseDataRow(workingRow, "Reference", out goodKey);
            // A blank reference becomes "Record " plus the counter, which also makes every such
            // row start its own aggregated payment.
            if (reference == "")
            {
                reference="Record " + Counter;
            }

            double amount = DALROTIXConvert.Double(ParseDataRow(workingRow, "Amount", out success));

            // Rejects an amount that fails to parse as well as 0 or below; for example, "0" is
            // rejected before any payment is created.
            if ((! success) || (amount <= 0.0))
            {
                badResult.Post(ENLogRequest.COUNTER_ONLY, reference, enResultStatus.fail, "Cannot post zero or negative amount", Counter.ToString(), customer, invoiceNum, amount.ToString(), memo);
                return;
            }

            if (!localParm.CheckAggregate.Enabled)
            {
                makeNewPayment = true;
            }
            else
            {
                // Both keys are checked and both are updated. Rows (C1,R1), (C1,R1), (C1,R2) make
                // two payments: two details, then one.
                if (customer != currentCustomer)
                {
                    makeNewPayment = true;

                    currentCustomer = customer;
                }

                if (reference != currentCheck)
                {
                    makeNewPayment = true;

                    currentCheck = reference;
                }
            }

            if (makeNewPayment)
            {
                // Saves the previous aggregated payment before replacing it; in non-aggregate mode
                // it was already saved at the end of its row.
                if ((localParm.CheckAggregate.Enabled) && (!firstPayment))
                {
                    AddPayment();
                }

                firstPayment = false;

                paymnt = new PaymentReceipt(companyParm.CurrentSession);

                // The held details are reset with the payment, so details from a payment that was
                // never saved are discarded.
                holdDetails = new System.Collections.ArrayList();

                DateTime dateWork = this.ParseDataRowDate(workingRow, "Date", out success);
                if (success)
                {
                    paymnt.TxnDate = dateWork;
                }
                else
                {
                    // TxnDate is left unset when the date does not parse.
                    message += "Invalid date, using today: ";
                }

                paymnt.SetName(reference);

                string method = ParseDataRow(workingRow, "Method", out success);
                if (success)
                {
                    paymnt.PaymentMethod = method;
                }
                paymnt.Memo = (memo);
            }

            workInvoice = new Quick.Invoice(companyParm.CurrentSession);
            // Finds the invoice whose number equals the row's Invoice value, asking only for the
            // listed fields.
            if (! workInvoice.Find(new Filter(enFilterType.equal, invoiceNum),
                                new Filter(enFilterType.includeRetElement, "TxnID"), 
                                new Filter(enFilterType.includeRetElement, "TxnNumber"),
                                new Filter(enFilterType.includeRetElement, "CustomerRef"),
                                new Filter(enFilterType.includeRetElement, "ARAccountRef"),
                                new Filter(enFilterType.includeRetElement, "RefNumber"),
                                new Filter(enFilterType.includeRetElement, "TxnNumber"),
                                new Filter(enFilterType.includeRetElement, "BalanceRemaining"),
                                new Filter(enFilterType.includeRetElement, "IsPaid")))
            {
                badResult.Post(ENLogRequest.COUNTER_ONLY, reference, enResultStatus.fail, "Cannot find invoice", Counter.ToString(), customer, invoiceNum, amount.ToString(), memo);
                return;
            }

            // With aggregation, the last accepted invoice's AR account is the one the payment
            // keeps.
            if (workInvoice.ARAccount != null)
            {
                paymnt.ARAccount = workInvoice.ARAccount;
            }

            bool goodToAdd = true;

            // The invoice name is upper-cased but the row value is not, so the check passes only
            // when the row's customer is already upper case.
            if ((customer != workInvoice.CustomerName.ToUpper()) && (localParm.CheckCrossCheckCustomerID.Enabled))
            {
                message += workInvoice.CustomerName + ": ";

                badResult.Post(ENLogRequest.COUNTER_ONLY, reference, enResultStatus.fail, "Customer does not match", Counter.ToString(), customer, invoiceNum, amount.ToString(), memo);
                goodToAdd = false;
            }

            // A paid invoice rejects the row; both checks run, so one row can post two failures.
            if (workInvoice.AmountOpen <= 0.0)
            {
                message += workInvoice.CustomerName + ": ";

                badResult.Post(ENLogRequest.COUNTER_ONLY, reference, enResultStatus.fail, "Invoice balance is zero, cannot apply payment", Counter.ToString(), customer, invoiceNum, amount.ToString(), memo);
                goodToAdd = false;
            }

            if (goodToAdd)
            {
                paymnt.Customer = customer;

                PaymentReceiptDetail paymntDetail = new PaymentReceiptDetail(companyParm.CurrentSession);

                // The detail is tied to the invoice by its ID, not by its number.
                paymntDetail.SetID(workInvoice.ID);

                paymntDetail.Amount = amount;
                paymnt.AddDetail(paymntDetail);

                holdDetails.Add(new DALROTIXResultDetail(ENLogRequest.OPERATION, reference, enResultStatus.pass, " Payment detail", Counter.ToString(), customer, invoiceNum, amount.ToString(), memo));

                if (!localParm.CheckAggregate.Enabled)
                {
                    AddPayment();
                }
            }
        }

        private void AddPayment()
        {
            // Returns when no row was accepted, so no empty payment is saved.
            if (holdDetails.Count == 0)
            {
                return;
            }

            string message;

            // Verify mode reports the payment without saving it and does not post the held
            // details.
            if (Verify)
            {
                goodResult.Post(ENLogRequest.OPERATION, paymnt.FullName, enResultStatus.pass, "Payment added", "Verify only");
            }
            else
            {
                try
                {
                    if (paymnt.Add(out message))
                    {
                        goodResult.Post(ENLogRequest.OPERATION, paymnt.FullName, enResultStatus.pass, "Payment added","");

                        foreach (DALROTIXResultDetail detail in holdDetails)
                        {
                            goodResult.Post(detail);
                        }
                    }
                    else
                    {
                        // On a failed save each held detail is posted as failed, rebuilt from its
                        // stored fields.
                        badResult.Post(ENLogRequest.COUNTER_ONLY, paymnt.FullName, enResultStatus.fail, "Error, did not add payment (following details not posted)", message);

                        foreach (DALROTIXResultDetail detail in holdDetails)
                        {
                            badResult.Post(ENLogRequest.COUNTER_ONLY, detail.reference, enResultStatus.fail, detail.option001, detail.option002, detail.option003, detail.option004, detail.option005);
                        }
                    }
                }
                catch (Exception ex)
                {
                    badResult.Post(ENLogRequest.OPERATION, paymnt.FullName, enResultStatus.fail, "Error, did not add payment (following details not posted)", ex.Message);

                    foreach (DALROTIXResultDetail detail in holdDetails)
                    {
                        // On an exception the held details are posted to the bad log unchanged,
                        // keeping their pass status.
                        badResult.Post(detail);
                    }
                }
            }
        }
    }
}
