/*
 * Opens the QuickBooks company on a shared Session, either from the user's choice in this dialog
 * or straight from code. Every path ends in OpenCompany, which calls session.Open and turns any
 * exception into a logged message, an optional error dialog and DialogResult.Abort. The OK
 * button's own DialogResult is None, so the dialog closes only when btnOK_Click sets OK after a
 * successful open; otherwise it stays up for another try.
 */
using System;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Chooses the company the session works on: the company open in QuickBooks, a company file
    /// the user picks, or the company given with -c on the command line. OK means the session is
    /// open on it.
    /// </summary>
    public class CCRQOpenCompany : BaseDialog
    {
        private Session session;
        private bool isNew;
        private DevExpress.XtraEditors.RadioGroup rgCompany;
        private DevExpress.XtraEditors.TextEdit txtCompanyFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public CCRQOpenCompany(Session inSession, string helpFileName)
            : base(helpFileName)
        {
            // The session is stored before the form is built, and every open goes through this one
            // object.
            session = inSession;
            InitializeComponent();
        }

        /// <summary>
        /// The settings are new: no company has been opened with them yet.
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <summary>
        /// Opens the company that is open in QuickBooks.
        /// </summary>
        public DialogResult OpenCurrentCompany()
        {
            // Passes an empty file name and no error display, so a failure is only logged and the
            // caller sees Abort.
            return OpenCompany("", false);
        }

        /// <summary>
        /// Opens the company named with -c on the command line.
        /// </summary>
        public DialogResult OpenCommandLineCompany(CCRQParmUser inParm)
        {
            // Reads the file name from the static Session.CommandlineCompany and shows any error
            // to the user.
            return OpenCompany(Session.CommandlineCompany, true);
        }

        /// <summary>
        /// Opens a company file ("" for the one open in QuickBooks); OK when the session is open,
        /// Abort when it failed, after showing the error when asked to.
        /// </summary>
        private DialogResult OpenCompany(string companyFile, bool showError)
        {
            try
            {
                session.Open(companyFile);
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The failure is logged whether or not it is also shown.
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
                if (showError)
                {
                    using (DALROTIXError error = new DALROTIXError(ex, new enErrorNotes[0]))
                    {
                        error.ShowDialog();
                    }
                }
                return DialogResult.Abort;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Index 0 means the company open in QuickBooks and maps to the empty name. Index 1
            // takes the text box as typed, matching the item values 0 and 1 set in
            // InitializeComponent.
            string companyFile = rgCompany.SelectedIndex == 0 ? "" : txtCompanyFile.Text;
            if (OpenCompany(companyFile, true) == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // None keeps the dialog open, so the user can change the choice and try again.
                DialogResult = DialogResult.None;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Title = "Open Company";
                open.Filter = "Company files (*.qbw;*.xml)|*.qbw;*.xml|All files (*.*)|*.*";
                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    txtCompanyFile.Text = open.FileName;
                    // Picking a file also switches the radio group to the file option, so Open
                    // uses the chosen path.
                    rgCompany.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Besides the layout, this sets the inherited btnOK to DialogResult.None and wires it to
        /// btnOK_Click. It also makes btnCancel both the Cancel result and the form's CancelButton,
        /// so Esc closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.rgCompany = new DevExpress.XtraEditors.RadioGroup();
            this.txtCompanyFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // rgCompany
            // 
            this.rgCompany.Location = new System.Drawing.Point(8, 8);
            this.rgCompany.Name = "rgCompany";
            this.rgCompany.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "The company open in QuickBooks"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "This company file:")});
            this.rgCompany.Size = new System.Drawing.Size(416, 56);
            this.rgCompany.TabIndex = 0;
            this.rgCompany.SelectedIndex = 0;
            // 
            // txtCompanyFile
            // 
            this.txtCompanyFile.Location = new System.Drawing.Point(8, 72);
            this.txtCompanyFile.Name = "txtCompanyFile";
            this.txtCompanyFile.Size = new System.Drawing.Size(328, 22);
            this.txtCompanyFile.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(344, 71);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(264, 112);
            this.btnOK.Text = "Open";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(349, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // CCRQOpenCompany
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 146);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtCompanyFile);
            this.Controls.Add(this.rgCompany);
            this.Name = "CCRQOpenCompany";
            this.Text = "Open Company";
            this.ResumeLayout(false);
        }
    }
}
