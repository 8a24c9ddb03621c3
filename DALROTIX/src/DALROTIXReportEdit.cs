/*
 * Shows a dialog that lists report templates and either prints the selected one or, in Design
 * mode, edits, imports, exports and deletes template files. The constructor stores the mode, the
 * data source and the predefined reports, and sets up the buttons for that mode. The Load event
 * then calls refreshList, which asks ReportType for the report objects and for the display names
 * kept in holdNames. Edit and Delete map the selected name back to repList through that shared
 * index. Parameters set through SetParameters or GetCompanyInfo are handed to the chosen report
 * just before it prints.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DALROTIX.Quick;
namespace DALROTIX {
	public class DALROTIXReportEdit : BaseIIForm {
		CCRQParmCommon localParm;
		private string prefix = null;
		/// <summary>
		/// Passed to ReportType.List on every refresh.
		/// </summary>
		private DALROTIXReportBase[] predefinedReps = null;
		/// <summary>
		/// Display names from ReportType.List; holdNames[i] names repList[i], and the button
		/// handlers rely on that to find the selected report object.
		/// </summary>
		private string[] holdNames;
		protected DALROTIXReportBase[] repList;
		/// <summary>
		/// Passed unchanged to the selected report's Print call.
		/// </summary>
		private object repSource;
		private Dictionary<string, string> repParameters;
		/// <summary>
		/// Shared by all instances; CompanyInfo loads it once and reuses it until it is called with
		/// reset set to true.
		/// </summary>
		private static Company companyInfo;
		/// <summary>
		/// Current print mode; outside Design it is overwritten from the radio group on each Edit
		/// click.
		/// </summary>
		private enReportPrint _action;
		private System.ComponentModel.IContainer components = null;
		private OpenFileDialog openFileDialogImport;
		private ListBoxControl lbReport;
		private RadioGroup rgPrintOptions;
		private SimpleButton btnCustom;
		private SimpleButton btnImport;
		private SimpleButton btnExport;
		private SimpleButton btnDelete;
		private SimpleButton btnEdit;
		private SimpleButton btnExit;
		private DALROTIXReportEdit() {
			InitializeComponent();
		}
		/// <summary>
		/// Design mode shows Import, Export, Delete and Custom Fields and hides the print options.
		/// Any other mode keeps those buttons hidden and preselects the radio item that matches
		/// inAction.
		/// </summary>
		public DALROTIXReportEdit( string inPrefix, enReportPrint inAction, object inRepSource, CCRQParmCommon inParm, params DALROTIXReportBase[] inReps ) : base(false) {
			InitializeComponent();
			if( inRepSource == null ) { DALROTIXInfo.CurrentLogger.logError("Null dataset"); }
			if( inReps == null || inReps.Length < 1 ) { DALROTIXInfo.CurrentLogger.logError("Empty report list"); }
			localParm = inParm;
			_action = inAction;
			prefix = inPrefix;
			repSource = inRepSource;
			// The first report also serves as the type whose List, FileExtension and FileFilter
			// drive the list, import and export.
			ReportType = inReps[0];
			DefaultReport = null;
			if( inReps != null ) {
				predefinedReps = inReps;
			}
			if( _action == enReportPrint.Design ) {
				this.Text = "Edit Reports";
				btnEdit.Text = "Edit";
				btnEdit.ToolTip = "Edit the selected report";
				rgPrintOptions.Visible = false;
				btnExport.Visible = true;
				btnImport.Visible = true;
				btnDelete.Visible = true;
				btnCustom.Visible = true;
			} else {
				this.Text = "Print Reports";
				btnEdit.Text = "Print";
				btnEdit.ToolTip = "Print the selected report";
				SetRadioGroup();
			}
			// Defaults: reports do not prompt for parameters and the dialog stays open after
			// printing. Callers may change both after construction.
			RequestParameters = false;
			ExitOnPrint = false;
		}
		#region Properties
		public string Title {
			get; set;
		}
		public bool RequestParameters {
			get; set;
		}
		public bool ExitOnPrint {
			get; set;
		}
		public string DefaultReport {
			get; set;
		}
		public DALROTIXReportBase ReportType {
			get; set;
		}
		public static bool SuppressCompanyAddress {
			get; set;
		}
		/// <summary>
		/// The setter accepts only the names of Print, PrintDialog and PrintPreview. Any other
		/// string, including Design's name, is logged and leaves the mode unchanged, but the radio
		/// group is still resynchronized.
		/// </summary>
		public string Action {
			get {
				return _action.ToString();
			}
			set {
				if( value == enReportPrint.Print.ToString() ) {
					_action = enReportPrint.Print;
				} else if( value == enReportPrint.PrintDialog.ToString() ) {
					_action = enReportPrint.PrintDialog;
				} else if( value == enReportPrint.PrintPreview.ToString() ) {
					_action = enReportPrint.PrintPreview;
				} else {
					DALROTIXInfo.CurrentLogger.logError(string.Format("Invalid DALROTIXReportEditBase Action: {0}", value));
				}
				SetRadioGroup();
			}
		}
		public bool SuppressMarginWarning {
			get; set;
		}
		#endregion
		/// <summary>
		/// Uses the radio item order from InitializeComponent: 0 Preview, 1 Select, 2 Direct.
		/// Design leaves the selection untouched, and any mode not matched falls to Preview.
		/// </summary>
		private void SetRadioGroup() {
			if( _action == enReportPrint.Design ) {
			} else if( _action == enReportPrint.Print ) {
				rgPrintOptions.SelectedIndex = 2;
			} else if( _action == enReportPrint.PrintDialog ) {
				rgPrintOptions.SelectedIndex = 1;
			} else {
				rgPrintOptions.SelectedIndex = 0;
			}
		}
		public void SetParameters( Dictionary<string, string> parm ) {
			repParameters = parm;
		}
		public void GetCompanyInfo( Session inSession ) {
			SetParameters(CompanyInfo(inSession));
		}
		/// <summary>
		/// Uses the cached company record without forcing a reload.
		/// </summary>
		public static Dictionary<string, string> CompanyInfo( Session inSession ) {
			return CompanyInfo(inSession, false);
		}
		/// <summary>
		/// Reloads the static record when reset is true or nothing is cached, then copies its
		/// fields into a new dictionary under fixed keys. The three address blocks include the
		/// country only while SuppressCompanyAddress is false. The flag is written into the cached
		/// address objects on every call, so a change takes effect without a reset.
		/// </summary>
		public static Dictionary<string, string> CompanyInfo( Session inSession, bool reset ) {
			Dictionary<string, string> parmRep = new Dictionary<string, string>();
			if( reset || companyInfo == null ) {
				companyInfo = new Company(inSession);
				companyInfo.Find();
			}
			parmRep.Add("CompanyName", companyInfo.FullName);
			parmRep.Add("LegalCompanyName", companyInfo.LegalCompanyName);
			parmRep.Add("Phone", companyInfo.Phone);
			parmRep.Add("Fax", companyInfo.Fax);
			parmRep.Add("Email", companyInfo.Email);
			parmRep.Add("CompanyWebSite", companyInfo.CompanyWebSite);
			companyInfo.CompanyAddress.MemoIncludeCountry = !SuppressCompanyAddress;
			parmRep.Add("CompanyAddress", companyInfo.CompanyAddress.Block);
			companyInfo.LegalAddress.MemoIncludeCountry = !SuppressCompanyAddress;
			parmRep.Add("LegalAddress", companyInfo.LegalAddress.Block);
			companyInfo.CompanyAddressForCustomer.MemoIncludeCountry = !SuppressCompanyAddress;
			parmRep.Add("CompanyAddressForCustomer", companyInfo.CompanyAddressForCustomer.Block);
			parmRep.Add("EIN", companyInfo.EIN);
			parmRep.Add("SSN", companyInfo.SSN);
			return parmRep;
		}
		/// <summary>
		/// Rebuilds the list box from ReportType.List. With no reports the Edit button is disabled.
		/// Otherwise the report named by DefaultReport is selected, or the first item when that
		/// name is blank. An exception is logged and can leave the list empty or partly filled.
		/// </summary>
		private void refreshList() {
			lbReport.Items.Clear();
			try {
				repList = ReportType.List(out holdNames, predefinedReps);
				if( repList == null || repList.Length < 1 ) {
					btnEdit.Enabled = false;
				} else {
					lbReport.Items.AddRange( holdNames );
					if( DALROTIXConvert.IsBlank(DefaultReport) ) {
						lbReport.SelectedIndex = 0;
					} else {
						// IndexOf gives -1 when DefaultReport is not among the names.
						lbReport.SelectedIndex = lbReport.Items.IndexOf(DefaultReport);
					}
				}
				if( _action == enReportPrint.Design ) {
					rgPrintOptions.Enabled = false;
					rgPrintOptions.Visible = false;
				}
			} catch( Exception err ) {
				DALROTIXInfo.CurrentLogger.logError(err.Message);
			}
		}
		private void btnCustom_Click( object sender, EventArgs e ) {
			using( DALROTIXReportCustomFields customFields = new DALROTIXReportCustomFields(localParm) ) {
				customFields.ShowDialog();
			}
		}
		private void DALROTIXReportBase_Load( object sender, EventArgs e ) {
			refreshList();
		}
		private void btnExit_Click( object sender, EventArgs e ) {
			Close();
		}
		/// <summary>
		/// Copies each chosen file into localParm.BaseDirectory, overwriting any file with the same
		/// name. A failed copy is logged and the loop goes on, then the list is refreshed so the
		/// new templates appear. The outer finally closes the wait status even when the dialog is
		/// cancelled.
		/// </summary>
		private void btnImport_Click( object sender, EventArgs e ) {
			try {
				try {
					openFileDialogImport.DefaultExt = ReportType.FileExtension();
					openFileDialogImport.Filter = ReportType.FileFilter;
					if( openFileDialogImport.ShowDialog() == DialogResult.OK ) {
						if( openFileDialogImport.FileNames != null ) {
							StatusWait("Copying files");
							foreach( string currFile in openFileDialogImport.FileNames ) {
								try {
									File.Copy(currFile, localParm.BaseDirectory + Path.DirectorySeparatorChar + Path.GetFileName(currFile), true);
								} catch( Exception err ) {
									DALROTIXInfo.CurrentLogger.logCritical(err.Message);
								}
							}
							refreshList();
							DALROTIXError.Info("File copy complete");
						}
					}
				} catch( Exception err ) {
					using( DALROTIXError frmError = new DALROTIXError("Import Error", err) ) {
						frmError.ShowDialog();
					}
					DALROTIXInfo.CurrentLogger.logCritical(err.Message);
				}
			} finally {
				StatusClose();
			}
		}
		/// <summary>
		/// Copies every template in BaseDirectory that matches the prefix and the report extension
		/// into a folder the user picks, overwriting existing copies. For example, prefix "AR" with
		/// extension "repx" gives the pattern "AR*.repx", and a blank prefix gives "*.repx".
		/// </summary>
		private void btnExport_Click( object sender, EventArgs e ) {
			string FilenameOut;
			FolderBrowserDialog folderDlg = new FolderBrowserDialog();
			folderDlg.Description = "Select a folder where you want to save your report templates.";
			try {
				// The default folder is created first so the browser can open on it. A failure
				// here is only logged.
				if( !Directory.Exists(DALROTIXInfo.LocalDocumentPath) ) {
					Directory.CreateDirectory(DALROTIXInfo.LocalDocumentPath);
				}
			} catch( Exception err ) {
				DALROTIXInfo.CurrentLogger.logError(err.Message);
			}
			folderDlg.SelectedPath = DALROTIXInfo.LocalDocumentPath;
			DialogResult contReview = folderDlg.ShowDialog();
			if( contReview == DialogResult.OK ) {
				try {
					StatusWait("Exporting");
					string searchPath;
					if( DALROTIXConvert.IsBlank(prefix) ) {
						searchPath = string.Format("*.{0}", ReportType.FileExtension());
					} else {
						searchPath = string.Format("{0}*.{1}", prefix, ReportType.FileExtension());
					}
					string[] allFiles = Directory.GetFiles(localParm.BaseDirectory, searchPath);
					if( allFiles != null && allFiles.Length > 0 ) {
						foreach( string tmpFilename in allFiles ) {
							FilenameOut = string.Format("{0}{1}{2}", folderDlg.SelectedPath, Path.DirectorySeparatorChar, Path.GetFileName(tmpFilename));
							File.Copy(tmpFilename, FilenameOut, true);
						}
					}
					DALROTIXError.Info(string.Format("Export complete, your report files can be found at {0}", folderDlg.SelectedPath));
				} catch( Exception err ) {
					DALROTIXInfo.CurrentLogger.logCritical(err.Message);
					using( DALROTIXError frmError = new DALROTIXError("Export error", err) ) {
						frmError.ShowDialog();
					}
				} finally {
					StatusClose();
				}
			}
		}
		private void btnDelete_Click( object sender, EventArgs e ) {
			// The list box holds only strings, so the selected name is looked up in holdNames to
			// find its index in repList.
			string repName = (string) lbReport.SelectedItem;
			int repIndex = Array.IndexOf(holdNames, repName);
			if( repIndex < 0 ) {
				DALROTIXInfo.CurrentLogger.logError("Did not find element");
			}
			if( repIndex >= 0 ) {
				DALROTIXReportBase selRep = repList[repIndex];
				// Only custom reports are deleted from disk; any other report is refused with a
				// message.
				if( !selRep.IsCustom ) {
					DALROTIXError.Info("Cannot delete this report");
				} else {
					try {
						File.Delete(selRep.FileNameWPath);
					} catch( Exception err ) {
						DALROTIXInfo.CurrentLogger.logCritical(err.Message);
						using( DALROTIXError frmError = new DALROTIXError("Export error", err) ) {
							frmError.ShowDialog();
						}
					}
				}
				if( _action == enReportPrint.Design ) {
					refreshList();
				}
			}
		}
		private void btnEdit_Click( object sender, EventArgs e ) {
			string repName = (string) lbReport.SelectedItem;
			int repIndex = Array.IndexOf(holdNames, repName);
			if( repIndex < 0 ) {
				DALROTIXInfo.CurrentLogger.logError("Did not find element");
			}
			if( repIndex >= 0 ) {
				// Outside Design the radio value replaces the mode for this print and for later
				// ones: Direct becomes Print, Select becomes PrintDialog, and anything else
				// becomes PrintPreview.
				if( _action != enReportPrint.Design ) {
					if( (string) rgPrintOptions.EditValue == "Direct" ) {
						_action = enReportPrint.Print;
					} else if( (string) rgPrintOptions.EditValue == "Select" ) {
						_action = enReportPrint.PrintDialog;
					} else {
						_action = enReportPrint.PrintPreview;
					}
				}
				DALROTIXReportBase selRep = repList[repIndex];
				// Parameters and the prompt flag are copied onto the report right before printing,
				// so values set after construction still apply.
				selRep.SetParameters = repParameters;
				selRep.RequestParameters = RequestParameters;
				selRep.Print(repSource, _action);
				// Storing the name lets refreshList select this report again after a Design-mode
				// refresh.
				DefaultReport = repName;
				if( _action == enReportPrint.Design ) {
					refreshList();
				}
				if( ExitOnPrint ) {
					Close();
				}
			}
		}
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Designer
		private void InitializeComponent() {
			SuperToolTip superToolTipCustom = new SuperToolTip();
			ToolTipTitleItem titleCustom = new ToolTipTitleItem();
			ToolTipItem itemCustom = new ToolTipItem();
			SuperToolTip superToolTipImport = new SuperToolTip();
			ToolTipTitleItem titleImport = new ToolTipTitleItem();
			ToolTipItem itemImport = new ToolTipItem();
			SuperToolTip superToolTipExport = new SuperToolTip();
			ToolTipTitleItem titleExport = new ToolTipTitleItem();
			ToolTipItem itemExport = new ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DALROTIXReportEdit));
			SuperToolTip superToolTipDelete = new SuperToolTip();
			ToolTipTitleItem titleDelete = new ToolTipTitleItem();
			ToolTipItem itemDelete = new ToolTipItem();
			openFileDialogImport = new OpenFileDialog();
			lbReport = new ListBoxControl();
			rgPrintOptions = new RadioGroup();
			btnCustom = new SimpleButton();
			btnImport = new SimpleButton();
			btnExport = new SimpleButton();
			btnDelete = new SimpleButton();
			btnEdit = new SimpleButton();
			btnExit = new SimpleButton();
			((System.ComponentModel.ISupportInitialize) BaseFormBarManager).BeginInit();
			((System.ComponentModel.ISupportInitialize) dxErrorProviderBase).BeginInit();
			((System.ComponentModel.ISupportInitialize) lbReport).BeginInit();
			((System.ComponentModel.ISupportInitialize) rgPrintOptions.Properties).BeginInit();
			SuspendLayout();
			sbarStatus.OptionsBar.AllowQuickCustomization = false;
			sbarStatus.OptionsBar.DrawDragBorder = false;
			sbarStatus.OptionsBar.UseWholeRow = true;
			openFileDialogImport.Multiselect = true;
			openFileDialogImport.Title = "Import Report Files";
			lbReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lbReport.Location = new System.Drawing.Point(12, 12);
			lbReport.Name = "lbReport";
			lbReport.Size = new System.Drawing.Size(173, 252);
			lbReport.TabIndex = 1;
			rgPrintOptions.Anchor = AnchorStyles.Right;
			rgPrintOptions.Location = new System.Drawing.Point(209, 16);
			rgPrintOptions.Name = "rgPrintOptions";
			rgPrintOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Preview", "Print Preview"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Select", "Print"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Direct", "Quick Print")});
			rgPrintOptions.Size = new System.Drawing.Size(87, 84);
			rgPrintOptions.TabIndex = 2;
			rgPrintOptions.ToolTip = "\"Print Preview\" for a preview window, \"Print\" to choose which printer, \"Quick Print\" to print directly to the default Windows printer";
			btnCustom.Anchor = AnchorStyles.Right;
			btnCustom.Location = new System.Drawing.Point(209, 72);
			btnCustom.Name = "btnCustom";
			btnCustom.Size = new System.Drawing.Size(78, 28);
			titleCustom.Text = "Custom Fields";
			itemCustom.LeftIndent = 6;
			itemCustom.Text = "Use this to map the custom fields to the fields used in the report designer";
			superToolTipCustom.Items.Add(titleCustom);
			superToolTipCustom.Items.Add(itemCustom);
			btnCustom.SuperTip = superToolTipCustom;
			btnCustom.TabIndex = 8;
			btnCustom.Text = "Custom Fields";
			btnCustom.Visible = false;
			btnCustom.Click += new EventHandler(btnCustom_Click);
			btnImport.Anchor = AnchorStyles.Right;
			btnImport.Location = new System.Drawing.Point(209, 106);
			btnImport.Name = "btnImport";
			btnImport.Size = new System.Drawing.Size(78, 28);
			titleImport.Text = "Importing Reports";
			itemImport.LeftIndent = 6;
			itemImport.Text = "This button will copy a report file from your selected location to the folder where this program stores them.";
			superToolTipImport.Items.Add(titleImport);
			superToolTipImport.Items.Add(itemImport);
			btnImport.SuperTip = superToolTipImport;
			btnImport.TabIndex = 9;
			btnImport.Text = "Import";
			btnImport.Visible = false;
			btnImport.Click += new EventHandler(btnImport_Click);
			btnExport.Anchor = AnchorStyles.Right;
			btnExport.Location = new System.Drawing.Point(209, 140);
			btnExport.Name = "btnExport";
			btnExport.Size = new System.Drawing.Size(78, 28);
			titleExport.Text = "Exporting Reports";
			itemExport.LeftIndent = 6;
			itemExport.Text = resources.GetString("toolTipItem3.Text");
			superToolTipExport.Items.Add(titleExport);
			superToolTipExport.Items.Add(itemExport);
			btnExport.SuperTip = superToolTipExport;
			btnExport.TabIndex = 10;
			btnExport.Text = "Export";
			btnExport.Visible = false;
			btnExport.Click += new EventHandler(btnExport_Click);
			btnDelete.Anchor = AnchorStyles.Right;
			btnDelete.Location = new System.Drawing.Point(209, 174);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(78, 28);
			titleDelete.Text = "Importing Reports";
			itemDelete.LeftIndent = 6;
			itemDelete.Text = "This button will copy a report file from your selected location to the folder where this program stores them.";
			superToolTipDelete.Items.Add(titleDelete);
			superToolTipDelete.Items.Add(itemDelete);
			btnDelete.SuperTip = superToolTipDelete;
			btnDelete.TabIndex = 11;
			btnDelete.Text = "Delete";
			btnDelete.ToolTip = "Delete a user defined report";
			btnDelete.Visible = false;
			btnDelete.Click += new EventHandler(btnDelete_Click);
			btnEdit.Anchor = AnchorStyles.Right;
			btnEdit.Location = new System.Drawing.Point(209, 208);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new System.Drawing.Size(78, 28);
			btnEdit.TabIndex = 12;
			btnEdit.Text = "Edit";
			btnEdit.ToolTip = "Edit the selected report";
			btnEdit.Click += new EventHandler(btnEdit_Click);
			btnExit.Anchor = AnchorStyles.Right;
			btnExit.Location = new System.Drawing.Point(209, 242);
			btnExit.Name = "btnExit";
			btnExit.Size = new System.Drawing.Size(78, 28);
			btnExit.TabIndex = 13;
			btnExit.Text = "Exit";
			btnExit.Click += new EventHandler(btnExit_Click);
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			ClientSize = new System.Drawing.Size(326, 308);
			Controls.Add(btnExit);
			Controls.Add(btnEdit);
			Controls.Add(btnDelete);
			Controls.Add(btnExport);
			Controls.Add(btnImport);
			Controls.Add(btnCustom);
			Controls.Add(rgPrintOptions);
			Controls.Add(lbReport);
			Margin = new Padding(3, 4, 3, 4);
			Name = "DALROTIXReportEdit";
			helpBaseForm.SetShowHelp(this, true);
			StartPosition = FormStartPosition.CenterParent;
			Load += new EventHandler(DALROTIXReportBase_Load);
			Controls.SetChildIndex(lbReport, 0);
			Controls.SetChildIndex(rgPrintOptions, 0);
			Controls.SetChildIndex(btnCustom, 0);
			Controls.SetChildIndex(btnImport, 0);
			Controls.SetChildIndex(btnExport, 0);
			Controls.SetChildIndex(btnDelete, 0);
			Controls.SetChildIndex(btnEdit, 0);
			Controls.SetChildIndex(btnExit, 0);
			((System.ComponentModel.ISupportInitialize) BaseFormBarManager).EndInit();
			((System.ComponentModel.ISupportInitialize) dxErrorProviderBase).EndInit();
			((System.ComponentModel.ISupportInitialize) lbReport).EndInit();
			((System.ComponentModel.ISupportInitialize) rgPrintOptions.Properties).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
