/*
 * Copies order "Other" values into custom fields the user picks, across every order of one chosen
 * type (invoice, sales order or estimate) in the current session. Load fills the pickers from the
 * session's name lists and sets the radio groups to their defaults. Each option page's validation
 * stops the wizard while "Convert" is chosen without a field. Committing the last page lists the
 * orders and writes the header Other, detail Other1 and Other2 only where the custom field
 * differs. Per-order failures are collected in a result log that is shown at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DALROTIX.Quick;

namespace DALROTIX
{
	public partial class ImportConvertOtherWiz : BaseDialogAdv
	{
		/// <summary>
		/// Holds the session used for listing names and orders, and the application settings handed
		/// to the result log.
		/// </summary>
		private TelveNoParm companyParm;

		public ImportConvertOtherWiz(TelveNoParm inParm)
		{
			InitializeComponent();
			companyParm = inParm;
		}

		private void ImportConvertOtherWiz_Load(object sender, EventArgs e)
		{
			string[] itemList = QuickField.ListItemNames(companyParm.CurrentSession);
			string[] customerList = QuickField.ListCustomerNames(companyParm.CurrentSession);

			rgOrder.EditValue = "Invoice";
			// The validators and the commit handler cast EditValue straight to bool, so each group
			// is given a bool here.
			rgHeader.EditValue = false;
			comboHeader.Properties.Items.AddRange(customerList);

			rgOther1.EditValue = false;
			comboOther1.Properties.Items.AddRange(itemList);
			rgOther2.EditValue = false;
			comboOther2.Properties.Items.AddRange(itemList);
		}

		private void wizardPageHeader_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
		{
			// "Skip" needs no field; with "Convert", a null or blank selection keeps the wizard on
			// this page and shows the error text.
			if ((bool)rgHeader.EditValue)
			{
				if (comboHeader.EditValue == null || DALROTIXConvert.IsBlank((string)comboHeader.EditValue))
				{
					e.Valid = false;
					e.ErrorText = "Please choose a custom field";
				}
			}
		}

		private void wizardPageOther1_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
		{
			if ((bool)rgOther1.EditValue)
			{
				if (comboOther1.EditValue == null || DALROTIXConvert.IsBlank((string)comboOther1.EditValue))
				{
					e.Valid = false;
					e.ErrorText = "Please choose a custom field";
				}
			}
		}

		private void wizardPageOther2_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
		{
			if ((bool)rgOther2.EditValue)
			{
				if (comboOther2.EditValue == null || DALROTIXConvert.IsBlank((string)comboOther2.EditValue))
				{
					e.Valid = false;
					e.ErrorText = "Please choose a custom field";
				}
			}
		}

		private void completionWizardPage1_PageCommit(object sender, EventArgs e)
		{
			bool convHeader = (bool)rgHeader.EditValue;
			bool convOther1 = (bool)rgOther1.EditValue;
			bool convOther2 = (bool)rgOther2.EditValue;
			string mapHeader = (string)comboHeader.EditValue;
			string mapOther1 = (string)comboOther1.EditValue;
			string mapOther2 = (string)comboOther2.EditValue;

			QuickFieldMap headerMap = null;
			QuickFieldMap mapOtherDet1 = null;
			QuickFieldMap mapOtherDet2 = null;
			// The chosen name is passed as both arguments. A map stays null when its field is
			// skipped, and the loop only uses maps whose flag is set.
			if (convHeader) { headerMap = new QuickFieldMap(mapHeader, mapHeader); }
			if (convOther1) { mapOtherDet1 = new QuickFieldMap(mapOther1, mapOther1); }
			if (convOther2) { mapOtherDet2 = new QuickFieldMap(mapOther2, mapOther2); }
			// Returns before the wait cursor and the try block, so the finally block's "Processing
			// complete" message is not shown.
			if (!convHeader && !convOther1 && !convOther2)
			{
				DALROTIXError.Info("You did not choose to convert any of the fields, so we are done");
				return;
			}

			// Converting either detail field lists orders with their line items; a header-only run
			// lists them without.
			Filter filter;
			if (convOther1 || convOther2) { filter = new Filter(enFilterType.IncludeLineItems); }
			else { filter = new Filter(enFilterType.NoSelection); }

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				Quick.Order[] ordList;
				// Stays set for the whole run and is cleared in finally, even when listing or
				// processing throws.
				OrderDetail.suppressItem = true;
				labelProgress.Text = "Loading orders (this could take awhile)";
				labelProgress.Refresh();
				// Any unmatched value falls back to invoices, the same as "Invoice".
				switch ((string)rgOrder.EditValue )
				{
					case "Invoice":
						Quick.Invoice inv = new Quick.Invoice(companyParm.CurrentSession);
						ordList = inv.List(filter);
                        break;
					case "Estimate":
						Quick.Estimate est = new Quick.Estimate(companyParm.CurrentSession);
						ordList = est.List(filter);
                        break;
					case "Sales Order":
						Quick.SalesOrder so = new Quick.SalesOrder(companyParm.CurrentSession);
						ordList = so.List(filter);
                        break;
					default:
						Quick.Invoice inv2 = new Quick.Invoice(companyParm.CurrentSession);
						ordList = inv2.List(filter);
                        break;
				}

				DALROTIXResult res = new DALROTIXResult("Conversion errors", "OtherErr", companyParm.ApplicationParm);
				labelProgress.Text = "Processing orders";
				labelProgress.Refresh();

				// One step per order, taken before that order is processed. With 4 orders the bar
				// reads 25%, 50%, 75% and then 100% as the last order starts.
				progressBarOrder.Properties.Maximum = ordList.Length;
				progressBarOrder.Properties.Step = 1;
				progressBarOrder.Properties.PercentView = true;
				progressBarOrder.Properties.Minimum = 0;


				foreach (Quick.Order ord in ordList)
				{
					progressBarOrder.PerformStep();
					progressBarOrder.Update();

					// An exception on one order is logged under its name, and the loop moves on to
					// the next order.
					try
					{
						if (convHeader)
						{
							string cur = ord.getField(headerMap);
							// Writes only when the stored value differs, so orders whose custom
							// field already matches are left untouched.
							if (cur != ord.Other)
							{
								string msg;
								if (!ord.updateField(headerMap, ord.Other, out msg))
								{
									res.Post(ENLogRequest.NotImportant, ord.FullName, enResultStatus.Error, msg);
								}
							}
						}
						if (convOther1 || convOther2)
						{
							// convert on each order detail
							foreach (OrderDetail det in ord.DetailLines)
							{
								if (convOther1)
								{
									string cur = det.getField(mapOtherDet1);
									if (cur != det.Other1)
									{
										string msg;
										if (!det.updateField(mapOtherDet1, det.Other1, out msg))
										{
											res.Post(ENLogRequest.NotImportant, ord.FullName, enResultStatus.Error, msg);
										}
									}
								}

								if (convOther2)
								{
									string cur = det.getField(mapOtherDet2);
									if (cur != det.Other2)
									{
										string msg;
										if (!det.updateField(mapOtherDet2, det.Other2, out msg))
										{
											res.Post(ENLogRequest.NotImportant, ord.FullName, enResultStatus.Error, msg);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						res.Post(ENLogRequest.NotImportant, ord.FullName, enResultStatus.Error, ex.Message);
					}
				}

				// Not reached if listing throws; that error goes to the dialog below instead.
				res.Show();
			}
			catch (Exception oex)
			{
				using (DALROTIXError err = new DALROTIXError(oex))
				{
					err.ShowDialog();
				}
			}
			finally
			{
				// Runs after success or failure, so "Processing complete" also appears after an
				// error dialog.
				Cursor.Current = Cursors.Default;
				OrderDetail.suppressItem = false;
				labelProgress.Text = "Finished";
				DALROTIXError.Info("Processing complete");
			}
		}
	}
}
