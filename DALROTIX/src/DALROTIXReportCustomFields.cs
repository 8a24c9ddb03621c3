/*
 * Lets the user map custom fields for items, customers and vendors onto the report field slots
 * held in a company parameter object. On load, each of the three shared combo editors gets a
 * disable entry followed by the names from the current session, and every grid row is seeded from
 * the matching option slot: items 1–15, customers 1–12, vendors 1–12. When the form closes, the
 * rows are written back to those slots through UpdateCustomFields, and the parameters are saved
 * while a waiting window is shown. The OK button only closes the form, so saving is tied to
 * closing, not to the click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    public partial class DALROTIXReportCustomFields : BaseDialogAdv
    {
        /// <summary>
        /// Parameter object passed in by the caller. Load reads from it, and FormClosing writes the
        /// edited values back into it and saves it.
        /// </summary>
        private CCRQParmCommon companyParm;

        /// <summary>
        /// InitializeComponent has to run before anything else touches the grid rows or combo
        /// editors, because it creates them.
        /// </summary>
        public DALROTIXReportCustomFields(CCRQParmCommon inParm) :
            base()
        {
            InitializeComponent();

            // Guidance text handed to the base dialog. The lines are separate strings with leading
            // spaces and trailing spaces.
            base.InfoMessage = new string[] {
                 "Use this dialog to assign the custom fields from QuickBooks",
                 " to the report/form field names used in this program. Item ",
                 " fields may show as Order Detail fields in some reports. ",
                 " Customer fields may show as Order fields in some reports.",
                 " You must add the custom fields in QuickBooks BEFORE you ",
                 " can map them here."};

            // The parameter object is only stored here and is not read until Load. Its session and
            // option lists must therefore be ready before the form is shown.
            companyParm = inParm;
        }

        /// <summary>
        /// Option slots are addressed from index 1 upward, and index 0 is never read here. Every
        /// row of one category shares a single combo editor, so they all offer the same list of
        /// names.
        /// </summary>
        private void DALROTIXReportCustomFields_Load(object sender, EventArgs e)
        {
            // The disable entry goes in first so that it heads the list. Choosing it switches a
            // slot off when the form closes.
            this.comboItem.Items.Add(CCRQParmCommon.disableValue);
            this.comboItem.Items.AddRange(
                QuickField.ListItemNames(companyParm.CurrentSession));
            
            // Each row shows the stored ParmValue of the slot with the same number, so row 001
            // maps to slot 1 and row 015 to slot 15. ItemOption must therefore have slots up to
            // index 15.
            this.edrowItem001.Properties.Value = companyParm.ItemOption[1].ParmValue;
            this.edrowItem002.Properties.Value = companyParm.ItemOption[2].ParmValue;
            this.edrowItem003.Properties.Value = companyParm.ItemOption[3].ParmValue;
            this.edrowItem004.Properties.Value = companyParm.ItemOption[4].ParmValue;
            this.edrowItem005.Properties.Value = companyParm.ItemOption[5].ParmValue;
            this.edrowItem006.Properties.Value = companyParm.ItemOption[6].ParmValue;
            this.edrowItem007.Properties.Value = companyParm.ItemOption[7].ParmValue;
            this.edrowItem008.Properties.Value = companyParm.ItemOption[8].ParmValue;
            this.edrowItem009.Properties.Value = companyParm.ItemOption[9].ParmValue;
            this.edrowItem010.Properties.Value = companyParm.ItemOption[10].ParmValue;
            this.edrowItem011.Properties.Value = companyParm.ItemOption[11].ParmValue;
            this.edrowItem012.Properties.Value = companyParm.ItemOption[12].ParmValue;
            this.edrowItem013.Properties.Value = companyParm.ItemOption[13].ParmValue;
            this.edrowItem014.Properties.Value = companyParm.ItemOption[14].ParmValue;
            this.edrowItem015.Properties.Value = companyParm.ItemOption[15].ParmValue;

            // The customer list is built the same way as the item list: disable entry first, then
            // the session's customer field names.
            this.comboCustomer.Items.Add(CCRQParmCommon.disableValue);
            this.comboCustomer.Items.AddRange(
                QuickField.ListCustomerNames(companyParm.CurrentSession));

            // CustomerOption must have slots up to index 12.
            this.edrowCustomer001.Properties.Value = companyParm.CustomerOption[1].ParmValue;
            this.edrowCustomer002.Properties.Value = companyParm.CustomerOption[2].ParmValue;
            this.edrowCustomer003.Properties.Value = companyParm.CustomerOption[3].ParmValue;
            this.edrowCustomer004.Properties.Value = companyParm.CustomerOption[4].ParmValue;
            this.edrowCustomer005.Properties.Value = companyParm.CustomerOption[5].ParmValue;
            this.edrowCustomer006.Properties.Value = companyParm.CustomerOption[6].ParmValue;
            this.edrowCustomer007.Properties.Value = companyParm.CustomerOption[7].ParmValue;
            this.edrowCustomer008.Properties.Value = companyParm.CustomerOption[8].ParmValue;
            this.edrowCustomer009.Properties.Value = companyParm.CustomerOption[9].ParmValue;
            this.edrowCustomer010.Properties.Value = companyParm.CustomerOption[10].ParmValue;
            this.edrowCustomer011.Properties.Value = companyParm.CustomerOption[11].ParmValue;
            this.edrowCustomer012.Properties.Value = companyParm.CustomerOption[12].ParmValue;

            // The vendor combo leaves its text editor enabled, unlike the item and customer
            // combos, so typed text can reach the vendor rows.
            this.comboVendor.Items.Add(CCRQParmCommon.disableValue);
            this.comboVendor.Items.AddRange(
                QuickField.ListVendorNames(companyParm.CurrentSession));

            // VendorOption must have slots up to index 12.
            this.edrowVendor001.Properties.Value = companyParm.VendorOption[1].ParmValue;
            this.edrowVendor002.Properties.Value = companyParm.VendorOption[2].ParmValue;
            this.edrowVendor003.Properties.Value = companyParm.VendorOption[3].ParmValue;
            this.edrowVendor004.Properties.Value = companyParm.VendorOption[4].ParmValue;
            this.edrowVendor005.Properties.Value = companyParm.VendorOption[5].ParmValue;
            this.edrowVendor006.Properties.Value = companyParm.VendorOption[6].ParmValue;
            this.edrowVendor007.Properties.Value = companyParm.VendorOption[7].ParmValue;
            this.edrowVendor008.Properties.Value = companyParm.VendorOption[8].ParmValue;
            this.edrowVendor009.Properties.Value = companyParm.VendorOption[9].ParmValue;
            this.edrowVendor010.Properties.Value = companyParm.VendorOption[10].ParmValue;
            this.edrowVendor011.Properties.Value = companyParm.VendorOption[11].ParmValue;
            this.edrowVendor012.Properties.Value = companyParm.VendorOption[12].ParmValue;
        }

        /// <summary>
        /// Runs on every close path, both the OK button and the window's close box, so settings are
        /// saved even when OK is not pressed. Cancel is never set, so the form always goes on to
        /// close.
        /// </summary>
        private void DALROTIXReportCustomFields_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The waiting window is shown before the slot updates and the save begin. The finally
            // block closes it even if one of them throws, and the exception then continues out of
            // the handler.
            Waiting dlgWaiting = new Waiting("Saving settings");
            dlgWaiting.Show();
            try
            {
                // Each row is written back to the slot index it was loaded from: items first, then
                // customers, then vendors.
                UpdateCustomFields(edrowItem001, companyParm.ItemOption[1]);
                UpdateCustomFields(edrowItem002, companyParm.ItemOption[2]);
                UpdateCustomFields(edrowItem003, companyParm.ItemOption[3]);
                UpdateCustomFields(edrowItem004, companyParm.ItemOption[4]);
                UpdateCustomFields(edrowItem005, companyParm.ItemOption[5]);
                UpdateCustomFields(edrowItem005, companyParm.ItemOption[5]);
                UpdateCustomFields(edrowItem006, companyParm.ItemOption[6]);
                UpdateCustomFields(edrowItem007, companyParm.ItemOption[7]);
                UpdateCustomFields(edrowItem008, companyParm.ItemOption[8]);
                UpdateCustomFields(edrowItem009, companyParm.ItemOption[9]);
                UpdateCustomFields(edrowItem010, companyParm.ItemOption[10]);
                UpdateCustomFields(edrowItem011, companyParm.ItemOption[11]);
                UpdateCustomFields(edrowItem012, companyParm.ItemOption[12]);
                UpdateCustomFields(edrowItem013, companyParm.ItemOption[13]);
                UpdateCustomFields(edrowItem014, companyParm.ItemOption[14]);
                UpdateCustomFields(edrowItem015, companyParm.ItemOption[15]);

                UpdateCustomFields(edrowCustomer001, companyParm.CustomerOption[1]);
                UpdateCustomFields(edrowCustomer002, companyParm.CustomerOption[2]);
                UpdateCustomFields(edrowCustomer003, companyParm.CustomerOption[3]);
                UpdateCustomFields(edrowCustomer004, companyParm.CustomerOption[4]);
                UpdateCustomFields(edrowCustomer005, companyParm.CustomerOption[5]);
                UpdateCustomFields(edrowCustomer006, companyParm.CustomerOption[6]);
                UpdateCustomFields(edrowCustomer007, companyParm.CustomerOption[7]);
                UpdateCustomFields(edrowCustomer008, companyParm.CustomerOption[8]);
                UpdateCustomFields(edrowCustomer009, companyParm.CustomerOption[9]);
                UpdateCustomFields(edrowCustomer010, companyParm.CustomerOption[10]);
                UpdateCustomFields(edrowCustomer011, companyParm.CustomerOption[11]);
                UpdateCustomFields(edrowCustomer012, companyParm.CustomerOption[12]);

                UpdateCustomFields(edrowVendor001, companyParm.VendorOption[1]);
                UpdateCustomFields(edrowVendor002, companyParm.VendorOption[2]);
                UpdateCustomFields(edrowVendor003, companyParm.VendorOption[3]);
                UpdateCustomFields(edrowVendor004, companyParm.VendorOption[4]);
                UpdateCustomFields(edrowVendor005, companyParm.VendorOption[5]);
                UpdateCustomFields(edrowVendor006, companyParm.VendorOption[6]);
                UpdateCustomFields(edrowVendor007, companyParm.VendorOption[7]);
                UpdateCustomFields(edrowVendor008, companyParm.VendorOption[8]);
                UpdateCustomFields(edrowVendor009, companyParm.VendorOption[9]);
                UpdateCustomFields(edrowVendor010, companyParm.VendorOption[10]);
                UpdateCustomFields(edrowVendor011, companyParm.VendorOption[11]);
                UpdateCustomFields(edrowVendor012, companyParm.VendorOption[12]);

                // Save runs once, after all slots have been updated, so one call stores every
                // mapping.
                companyParm.Save();
            }
            finally
            {
                dlgWaiting.Close();
            }
        }

        /// <summary>
        /// Writes one grid row's value into one option slot. A null value, an empty string or the
        /// disable value turns the slot off. Any other value becomes the slot's Value.
        /// </summary>
        private static void UpdateCustomFields(
            DevExpress.XtraVerticalGrid.Rows.EditorRow edrow, ParmletQValue parmy)
        {
            // The row text is lowercased before it is compared with disableValue. For example,
            // "DISABLE" and "disable" give the same result whenever disableValue is written in
            // lower case.
            if ((edrow.Properties.Value == null) 
                || edrow.Properties.Value.ToString().Length < 1
                || edrow.Properties.Value.ToString().ToLower() == CCRQParmCommon.disableValue)
            {
                // Only Enabled is changed on this path, and the slot's previous Value is left in
                // place.
                parmy.Enabled = false;
            }
            else
            {
                // This method does not set Enabled to true itself. It stores only the chosen name.
                parmy.Value = (string)edrow.Properties.Value;
            }
        }

        /// <summary>
        /// Only closes the form. The save happens in the FormClosing handler, and the designer sets
        /// this button's DialogResult to OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
