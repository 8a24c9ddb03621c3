/*
 * Shows a list of report definitions and, depending on the action given to the constructor, either
 * prints the chosen report or opens it for design. On load, refreshList asks a
 * DALROTIXReportExpress built from prefix and localParm for its reports and display names, which
 * are stored in repList and holdNames with matching indexes. btnEdit_Click, which is also wired to
 * a double-click in the list, maps the selected name back to its report, hands it repParameters
 * and repSource, and calls Print with the current action. In design mode, further buttons copy
 * report files between localParm.BaseDirectory and the local document folder, delete custom report
 * files, or open the custom-field mapping dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraEditors;
using DALROTIX;

namespace DALROTIX
{
    public class DALROTIXReportExpressEdit : BaseDialog
    {
        /// <summary>
        /// Passed to every DALROTIXReportExpress created here and to the custom-field dialog. Its
        /// BaseDirectory is the folder that report files are listed from, exported from and
        /// imported into.
        /// </summary>
        private CCRQParmCommon localParm;
        /// <summary>
        /// Used only by the report object that refreshList builds to produce the list.
        /// </summary>
        private string prefix;
        /// <summary>
        /// Stays null only when the constructor is given null for inReps. Otherwise it is handed to
        /// List on every refresh.
        /// </summary>
        private DALROTIXReportExpress[] predefinedReps;             // because reports use files, the "predefined" variable is to override the report object
        /// <summary>
        /// Display names returned by List, in the same order as repList. The string picked in the
        /// list box is matched back to its report through this array.
        /// </summary>
        private string[] holdNames;
        /// <summary>
        /// Replaced on every refresh, so an index into it is only valid together with the holdNames
        /// from the same List call.
        /// </summary>
        protected DALROTIXReportExpress[] repList;
        /// <summary>
        /// Passed unchanged to Print on whichever report is run.
        /// </summary>
        private object repSource;
        /// <summary>
        /// Null until SetParameters is called. It is assigned to the selected report just before
        /// each Print, so a run with no parameters set passes null.
        /// </summary>
        private Dictionary<string, string> repParameters = null;

        /// <summary>
        /// Design mode shows the import, export, delete and custom-field buttons and hides the
        /// print options. Any other action preselects the print option that matches it.
        /// </summary>
        public DALROTIXReportExpressEdit(string inPrefix, enReportPrint inAction, object inRepSource, CCRQParmCommon inParm, params DALROTIXReportExpress[] inReps)
            : base()
        {
            // Must run first, because it creates the buttons and the radio group that the lines
            // below configure.
            InitializeComponent();

            DALROTIXInfo.CurrentLogger.logError("Null dataset");
            this.localParm = inParm;
            this._action = inAction;
            prefix = inPrefix;
            repSource = inRepSource;
            // Cleared so the first refresh selects the first entry, unless DefaultReport is set
            // before the form loads.
            _DefaultReport = null;

            // A caller that passes no reports at all gets an empty params array, not null, so
            // predefinedReps is still assigned.
            if (inReps != null)
                predefinedReps = inReps;

            if (_action == enReportPrint.Design)
            {
                this.Text = "Edit Reports";
                btnEdit.Text = "Edit";
                btnEdit.ToolTip = "Edit the selected report";
                rgPrintOptions.Visible = false;
                btnExport.Visible = true;
                btnImport.Visible = true;
                btnDelete.Visible = true;
                btnCustom.Visible = true;
            }
            else
            {
                this.Text = "Print Reports";
                btnEdit.Text = "Print";
                btnEdit.ToolTip = "Print the selected report";
                SetRadioGroup();
            }
        }

        /// <summary>
        /// Builds only the controls. prefix, localParm and repSource stay null, so a refresh from
        /// this constructor passes nulls to the report object.
        /// </summary>
        protected DALROTIXReportExpressEdit()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DALROTIXReportExpressEdit));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            this.lbReport = new DevExpress.XtraEditors.ListBoxControl();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.rgPrintOptions = new DevExpress.XtraEditors.RadioGroup();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialogImport = new System.Windows.Forms.OpenFileDialog();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCustom = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lbReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrintOptions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(230, 273);
            this.btnOK.Size = new System.Drawing.Size(78, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Exit";
            // 
            // lbReport
            // 
            this.lbReport.Location = new System.Drawing.Point(7, 7);
            this.lbReport.Name = "lbReport";
            this.lbReport.Size = new System.Drawing.Size(173, 245);
            this.lbReport.TabIndex = 1;
            this.lbReport.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(200, 200);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(78, 28);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "Edit";
            this.btnEdit.ToolTip = "Edit the selected report";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // rgPrintOptions
            // 
            this.rgPrintOptions.Location = new System.Drawing.Point(195, 7);
            this.rgPrintOptions.Name = "rgPrintOptions";
            this.rgPrintOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Preview", "Print Preview"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Select", "Print"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Direct", "Quick Print")});
            this.rgPrintOptions.Size = new System.Drawing.Size(87, 84);
            this.rgPrintOptions.TabIndex = 2;
            this.rgPrintOptions.ToolTip = "\"Print Preview\" for a preview window, \"Print\" to choose which printer, \"Quick" +
                " Print\" to print directly to the default Windows printer";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(200, 134);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(78, 28);
            toolTipTitleItem1.Text = "Exporting Reports";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnExport.SuperTip = superToolTip1;
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(200, 101);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(78, 28);
            toolTipTitleItem2.Text = "Importing Reports";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "This button will copy a report file from your selected location to the folder where this program stores them.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnImport.SuperTip = superToolTip2;
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import";
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // openFileDialogImport
            // 
            this.openFileDialogImport.Multiselect = true;
            this.openFileDialogImport.Title = "Import Report Files";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(200, 167);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(78, 28);
            toolTipTitleItem3.Text = "Importing Reports";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "This button will copy a report file from your selected location to the folder where this program stores them.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTip = "Delete a user defined report";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCustom
            // 
            this.btnCustom.Location = new System.Drawing.Point(200, 67);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(78, 28);
            toolTipTitleItem4.Text = "Custom Fields";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Use this to map the custom fields to the fields used in the report designer";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnCustom.SuperTip = superToolTip4;
            this.btnCustom.TabIndex = 7;
            this.btnCustom.Text = "Custom Fields";
            this.btnCustom.Visible = false;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // DALROTIXReportExpressEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(363, 311);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.rgPrintOptions);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lbReport);
            this.Name = "DALROTIXReportExpressEdit";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Edit Reports";
            this.Load += new System.EventHandler(this.DALROTIXReportExpressEdit_Load);
            this.Controls.SetChildIndex(this.lbReport, 0);
            this.Controls.SetChildIndex(this.btnEdit, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.rgPrintOptions, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.btnImport, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCustom, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lbReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrintOptions.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region private properties
        private DevExpress.XtraEditors.ListBoxControl lbReport;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.RadioGroup rgPrintOptions;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private System.Windows.Forms.OpenFileDialog openFileDialogImport;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Display name that refreshList tries to select. It is set through DefaultReport or after
        /// each report run.
        /// </summary>
        private string _DefaultReport;
        /// <summary>
        /// Either Design, which is fixed for the life of the dialog, or one of the print kinds,
        /// which btnEdit_Click can overwrite on each click.
        /// </summary>
        private enReportPrint _action;
        private DevExpress.XtraEditors.SimpleButton btnCustom;
        private bool suppressMarginWarning;
        #endregion

        /// <summary>
        /// The value is compared with the display names in the list, not with file names, when
        /// refreshList picks the selection.
        /// </summary>
        public string DefaultReport
        {
            set { _DefaultReport = value; }
            get { return _DefaultReport; }
        }

        public string Action
        {
            set
            {
                // Only the Print, PrintDialog and PrintPreview names are accepted, so Design
                // cannot be set here. An unknown name is logged and leaves _action unchanged, but
                // the radio group is still re-synced to it.
                if (value == enReportPrint.Print.ToString())
                    _action = enReportPrint.Print;
                else if (value == enReportPrint.PrintDialog.ToString())
                    _action = enReportPrint.PrintDialog;
                else if (value == enReportPrint.PrintPreview.ToString())
                    _action = enReportPrint.PrintPreview;
                else
                    DALROTIXInfo.CurrentLogger.logError("Invalid DALROTIXReportExpressEdit Action: " + value);
                SetRadioGroup();
            }
            // Returns the enum name, for example "PrintPreview", which is the same form the setter
            // accepts.
            get { return _action.ToString(); }
        }

        public bool SuppressMarginWarning
        {
            set { this.suppressMarginWarning = value; }
        }

        /// <summary>
        /// In Design mode the radio group is hidden and its selection is left untouched.
        /// </summary>
        private void SetRadioGroup()
        {
            // Indexes follow the item order in rgPrintOptions: 0 "Preview", 1 "Select", 2
            // "Direct". Keep this mapping in step with the reverse mapping in btnEdit_Click if the
            // items are reordered.
            if (_action != enReportPrint.Design)
                if (_action == enReportPrint.Print)
                    rgPrintOptions.SelectedIndex = 2;
                else if (_action == enReportPrint.PrintDialog)
                    rgPrintOptions.SelectedIndex = 1;
                else
                    rgPrintOptions.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so changes the caller makes later are seen at the
        /// next report run.
        /// </summary>
        public void SetParameters(Dictionary<string, string> parm)
        {
            repParameters = parm;
        }

        /// <summary>
        /// Replaces any parameters set earlier with the company fields, or with an empty dictionary
        /// when no company is found.
        /// </summary>
        public void GetCompanyInfo(DALROTIX.Quick.Session inSession)
        {
            SetParameters(DALROTIXReportExpressEdit.CompanyInfo(inSession));
        }

        public static Dictionary<string, string> CompanyInfo(DALROTIX.Quick.Session inSession)
        {
            // Returns an empty dictionary when no company record is found. The keys are the
            // parameter names handed to the reports.
            Dictionary<string, string> compInfo = new Dictionary<string, string>();
            DALROTIX.Quick.Company comp = new DALROTIX.Quick.Company(inSession);
            if (comp.Find())
            {
                compInfo.Add("CompanyName", comp.FullName);
                compInfo.Add("LegalCompanyName", comp.LegalCompanyName);
                compInfo.Add("Phone", comp.Phone);
                compInfo.Add("Fax", comp.Fax);
                compInfo.Add("Email", comp.Email);
                compInfo.Add("CompanyWebSite", comp.CompanyWebSite);
                compInfo.Add("CompanyAddress", comp.CompanyAddress.Block);
                compInfo.Add("LegalAddress", comp.LegalAddress.Block);
                compInfo.Add("CompanyAddressForCustomer", comp.CompanyAddressForCustomer.Block);
                compInfo.Add("EIN", comp.EIN);
                compInfo.Add("SSN", comp.SSN);
            }
            return compInfo;
        }

        /// <summary>
        /// The list is filled here rather than in the constructor, after DefaultReport or Action
        /// may have been set.
        /// </summary>
        private void DALROTIXReportExpressEdit_Load(object sender, EventArgs e)
        {
            refreshList();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With nothing selected, holdName is null and, unless holdNames holds a null entry,
            // the lookup below gives -1 and the click does nothing.
            String holdName = (String)lbReport.SelectedItem;
            // holdNames and repList are filled together by List and share indexes, so the position
            // of the display name selects the report object.
            int lbIndex = Array.IndexOf(holdNames, holdName);
            DALROTIXInfo.CurrentLogger.logError("Did not find element");
            if (lbIndex >= 0)
            {
                // In print mode the radio group decides the action on every click. The chosen
                // action stays in _action for the next click.
                if (_action != enReportPrint.Design)
                {
                    // The values "Direct", "Select" and "Preview" are the item values set in
                    // InitializeComponent. For example, "Select" gives PrintDialog, and any other
                    // value, including null, falls through to PrintPreview.
                    if ((string)rgPrintOptions.EditValue == "Direct")
                        _action = enReportPrint.Print;
                    else if ((string)rgPrintOptions.EditValue == "Select")
                        _action = enReportPrint.PrintDialog;
                    else
                        _action = enReportPrint.PrintPreview;
                }
                // Safe to index because lbIndex was found in holdNames, which was filled by the
                // same List call as repList.
                DALROTIXReportExpress selectedRep = repList[lbIndex];
                selectedRep.SetParameters = repParameters;
                selectedRep.Print(repSource, _action);
                // Remembered so refreshList can reselect this report after a design edit reloads
                // the list.
                _DefaultReport = holdName;
                // Designing can add or change report files, so the list is reloaded. Printing
                // leaves the files as they are.
                if (_action == enReportPrint.Design)
                    refreshList();
            }
        }

        /// <summary>
        /// Rebuilds both arrays and the list items on each call. The selection is restored by
        /// display name because indexes can shift when files are added or removed.
        /// </summary>
        private void refreshList()
        {
            lbReport.Items.Clear();
            // A fresh report object is used only for listing. The reports it returns are what get
            // printed or deleted.
            DALROTIXReportExpress rep = new DALROTIXReportExpress(prefix, localParm);
            try
            {
                repList = rep.List(out holdNames, predefinedReps);
                // With no reports, printing or editing is disabled and nothing is selected.
                if (repList == null || repList.Length < 1)
                {
                    btnEdit.Enabled = false;
                }
                else
                {
                    lbReport.Items.AddRange(holdNames);
                    // If the remembered name is no longer in the list, IndexOf gives -1 and
                    // nothing is selected.
                    if (DALROTIXConvert.IsBlank(_DefaultReport))
                        lbReport.SelectedIndex = 0;
                    else
                        lbReport.SelectedIndex = lbReport.Items.IndexOf(_DefaultReport);
                }
                // Runs on every refresh, so the print options stay hidden in design mode even
                // after imports or deletes.
                if (_action == enReportPrint.Design)
                {
                    rgPrintOptions.Enabled = false;
                    rgPrintOptions.Visible = false;
                }
            }
            catch (Exception er)
            {
                // A failure while listing is only logged and leaves the list box empty.
                DALROTIXInfo.CurrentLogger.logError(er.Message);
            }
        }

        /// <summary>
        /// Copies every file in BaseDirectory that has the report extension into the local document
        /// folder, keeping each file name and overwriting any existing copy.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            String newfile;
            String repPath;

            repPath = DALROTIXInfo.LocalDocumentPath;

            // make sure the directory exists
            if (!Directory.Exists(repPath))
                Directory.CreateDirectory(repPath);

            try
            {
                // make a temporary report file to get the extension that is defined in import/export
                DALROTIXReportExpress rep = new DALROTIXReportExpress("", localParm);
                // For example, if FileExtension returned "rpt", the search pattern would be
                // "*.rpt".
                String extens = "*." + rep.FileExtension();

                // get the list of report files to copy from the base directory
                String[] fileList = Directory.GetFiles(localParm.BaseDirectory, extens);
                // Directory.GetFiles returns an empty array when nothing matches, so no files are
                // copied, but the completion message is still shown.
                if (fileList != null && fileList.Length > 0)
                    foreach (String repfile in fileList)
                    {
                        newfile = repPath + Path.DirectorySeparatorChar + Path.GetFileName(repfile);
                        File.Copy(repfile, newfile, true);
                    }
                DALROTIXError.Info("Export complete, your report files can be found at " + repPath);
            }
            catch (Exception er)
            {
                // Any failure, including one partway through the copies, stops the loop. Files
                // copied before it stay in place.
                DALROTIXInfo.CurrentLogger.logCritical(er.Message);
                using (DALROTIXError msg = new DALROTIXError("Export error", er))
                    msg.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the user pick one or more report files and copies them into BaseDirectory, where
        /// refreshList will find them.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                DALROTIXReportExpress rep = new DALROTIXReportExpress("", localParm);

                openFileDialogImport.DefaultExt = rep.FileExtension();
                // The filter uses the "description|pattern" form of OpenFileDialog, limiting the
                // picker to the report extension.
                openFileDialogImport.Filter = "Report File|*." + rep.FileExtension();
                if (openFileDialogImport.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    if (openFileDialogImport.FileNames != null)
                    {
                        // Shown without blocking while the files are copied, and closed after the
                        // loop.
                        Waiting subWindow = new Waiting("Copying files");
                        subWindow.Show();

                        // Each file is copied on its own, so one failure is logged and skipped
                        // while the rest are still copied. The completion message appears either
                        // way.
                        foreach (String fileName in openFileDialogImport.FileNames)
                            try
                            {
                                // Overwrites a stored report of the same file name without asking.
                                File.Copy(fileName, localParm.BaseDirectory + Path.DirectorySeparatorChar + Path.GetFileName(fileName), true);
                            }
                            catch (Exception er)
                            {
                                DALROTIXInfo.CurrentLogger.logCritical(er.Message);
                            }
                        subWindow.Close();
                        // Reloaded so the newly copied files show in the list.
                        refreshList();
                        DALROTIXError.Info("File copy complete");
                    }
            }
            catch (Exception er)
            {
                using (DALROTIXError msg = new DALROTIXError("Import Error", er))
                    msg.ShowDialog();
                DALROTIXInfo.CurrentLogger.logCritical(er.Message);
            }
        }

        /// <summary>
        /// Finds the report the same way btnEdit_Click does, through the shared indexes of
        /// holdNames and repList.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            String holdName = (String)lbReport.SelectedItem;
            int lbIndex = Array.IndexOf(holdNames, holdName);
            DALROTIXInfo.CurrentLogger.logError("Did not find element");
            if (lbIndex >= 0)
            {
                DALROTIXReportExpress rep = repList[lbIndex];
                // Only user-defined reports can be removed. Built-in reports are refused with a
                // message.
                if (!rep.IsCustom)
                {
                    DALROTIXError.Info("Cannot delete this report");
                }
                else
                    try
                    {
                        // Removes the report's file on disk. The report object itself is not
                        // changed.
                        File.Delete(rep.FileNameWPath);
                    }
                    catch (Exception er)
                    {
                        DALROTIXInfo.CurrentLogger.logCritical(er.Message);
                        using (DALROTIXError msg = new DALROTIXError("Export error", er))
                            msg.ShowDialog();
                    }
                // Reloads the list so the deleted report disappears. The Delete button is made
                // visible only in Design mode.
                if (_action == enReportPrint.Design)
                    refreshList();
            }
        }

        /// <summary>
        /// Opens the custom-field mapping dialog as a modal window, which the using block disposes
        /// once it closes.
        /// </summary>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            using (DALROTIXReportCustomFields edit = new DALROTIXReportCustomFields(localParm))
                edit.ShowDialog();
        }
    }
}
