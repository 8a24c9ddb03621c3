/*
 * Keeps a user's settings document with an MDI switch and a common location folder, both stored as
 * main elements. The constructor and Create make sure a common location exists by running the
 * software wizard through getLocation. In those two paths a cancel reopens the wizard instead of
 * ending it. ResetCommonLocation asks for confirmation, then reruns the same wizard on the current
 * folder and lets the user back out.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class CCRQParmUser : DALROTIXParmUser 
    {
        public CCRQParmUser(String helpFileName)  : base("CCRQUser", helpFileName)
        {
            // The wizard runs here only when the Common value is blank, so a settings document
            // that already holds a location skips it. The call passes allowAbort false, so a
            // cancelled wizard is shown again.
            if (DALROTIXConvert.IsBlank(CommonLocation))
            {
                getLocation(false, false);
            }
        }

        public Boolean SuppressMDI 
        {
            get 
            {
                String v;
                // A missing MDI element reads as false. Any stored value other than exactly
                // "Disabled" also reads as false, because the string comparison is case-sensitive.
                if (!(FindElement(docData.DocumentElement, "MDI",
                    out v)))
                    {
                        return false;
                    }
                    if (v == "Disabled")
                    {
                        return true;
                    }
                    return false;
            }
            set 
            {
                String v;
                // Both branches write the element, so after the first set it always exists and the
                // getter no longer falls back to the missing-element default.
                if (value)
                {
                   v = "Disabled"; 
                }
                else
                {
                   v = "Enabled";
                }
                this.AddMainElement("MDI", v);
            }
        }

        public String CommonLocation
        {
            get
            {
                String v;
                // The found or not-found result of FindElement is ignored and whatever was written
                // to the out value is returned, so callers such as the constructor test it with
                // IsBlank.
                FindElement(docData.DocumentElement, "Common",
                    out v);
                return v;
            }
        }

        public Session CurrentSession { get; set; }

        public override String ClassName()
        {
            return "CCRQParmUser";
        }

        protected override void Create()
        {
            base.Create();
            // Once the base class has built the document, the location is requested straight away
            // without abort. This call either stores a Common element or ends by rethrowing the
            // wizard's exception.
            getLocation(false, false);
        }

        public void ResetCommonLocation()
        {
            // Button2 makes Cancel the default button, so pressing Enter leaves the location
            // unchanged.
            DialogResult d = XtraMessageBox.Show("Are you sure that you want to change this?",
                "Reset common location",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2);
            if (d == DialogResult.OK)
            {
                // With both flags true, the wizard opens on the stored folder, and cancelling it
                // keeps the existing location.
                getLocation(true, true);
            }
        }

        /// <summary>
        /// Repeats the wizard until it returns OK; a cancel leaves the loop only when allowAbort is
        /// true. An exception is reported and the user may retry; otherwise the loop ends, or the
        /// exception propagates when aborting is not allowed.
        /// </summary>
        private void getLocation(Boolean allowAbort, Boolean reset)
        {
            String myLocation = null;
            DialogResult d1 = DialogResult.Retry;
            while (true)
            {
                Session mySession = new Session("", "");
                try
                {
                    this.IsNew = true;
                    using (DALROTIXSoftwareWiz wis = new DALROTIXSoftwareWiz())
                    {
                        if (reset)
                        {
                            // Only a reset seeds the wizard with the stored folder; otherwise the
                            // wizard opens with its own starting folder.
                            wis.Folder = this.CommonLocation;
                        }
                        d1 = wis.ShowDialog();
                        // The folder is read inside the using block, before the wizard is
                        // disposed.
                        myLocation = wis.Folder;
                    }
                    if (d1 == DialogResult.OK)
                    {
                        // An OK result is the only way a folder is written. When allowAbort is
                        // false, this break and the rethrow below are the only ways out of the
                        // loop.
                        AddMainElement("Common", myLocation);
                        break;
                    }
                    if (allowAbort)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    DialogResult r = XtraMessageBox.Show(ex.Message,
                        "Common location",
                        MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Error);
                    if (r != DialogResult.Retry)
                    {
                        if (allowAbort)
                        {
                            break;
                        }
                        // throw; rethrows the original exception with its stack trace intact, so
                        // the constructor or Create fails instead of finishing without a location.
                        throw;
                    }
                }

            }
        }
    }
}
