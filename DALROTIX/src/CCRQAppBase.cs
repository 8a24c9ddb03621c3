/*
 * Serves as the main MDI window: it builds a DevExpress menu bar, prepares the shared application
 * info and logger, opens a session and a company file, and runs tech-support, backup and restore
 * tasks. The public constructor must run first. It ensures DALROTIXInfo.CurrentInfo and
 * CurrentLogger exist and passes the command-line arguments to Quick.Session. A subclass then
 * calls openCompany or openApplication, which builds a fresh parmApplication, attaches the lazily
 * created productSession to it, and ends in the virtual setupCompany or makeCompanyAnyway hooks.
 * Menu handlers read parmApplication and productSession, and only those two open methods assign
 * parmApplication, so they depend on an open having run. Closing the form closes the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.XPath;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace DALROTIX
{
    public class CCRQAppBase : BaseIIForm
    {

        /// <summary>
        /// Set from productSession.CompanyName only after the company dialog returns OK, and shown
        /// in the window title.
        /// </summary>
        protected string companyFileName;
        /// <summary>
        /// Replaced with a new instance on every openCompany or openApplication call; it carries
        /// the session, the MDI suppression flag, the log level and the common location used by
        /// backup and restore.
        /// </summary>
        protected CCRQParmUser parmApplication;
        /// <summary>
        /// When non-null, Dispose disposes it and clears it, so a second Dispose call does not
        /// dispose it again.
        /// </summary>
        protected System.ComponentModel.License _license;

        /// <summary>
        /// Created at most once, by SetSession or openApplication, and reused afterwards; FinishUp
        /// closes it when the form closes.
        /// </summary>
        private Quick.Session productSession;

        protected DevExpress.XtraBars.Bar MainMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        protected DevExpress.XtraBars.BarSubItem mnuFile;
        protected DevExpress.XtraBars.BarButtonItem mnuInstall;
        private DevExpress.XtraBars.BarButtonItem mnuExit;
        protected DevExpress.XtraBars.BarSubItem mnuHelp;
        private DevExpress.XtraBars.BarButtonItem mnuAbout;
        private DevExpress.XtraBars.BarButtonItem mnuContents;
        private DevExpress.XtraBars.BarButtonItem mnuStatus;
        private DevExpress.XtraBars.BarButtonItem mnuAppearance;
        private DevExpress.XtraBars.BarSubItem mnuDebugging;
        private DevExpress.XtraBars.BarCheckItem mnuXMLSave;
        private DevExpress.XtraBars.BarCheckItem mnuXMLDisplay;
        protected DevExpress.XtraBars.BarButtonItem mnuOpenCompany;
        private DevExpress.XtraBars.BarSubItem mnuWindow;
        private DevExpress.XtraBars.BarButtonItem mnuCascade;
        private DevExpress.XtraBars.BarButtonItem mnuTile;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        private DevExpress.XtraBars.BarMdiChildrenListItem mdiChildList;
        private DevExpress.XtraBars.BarButtonItem mnuMDIEnabled;
        protected DevExpress.XtraBars.BarSubItem mnuRefresh;
        private DevExpress.XtraBars.BarEditItem mnuLogging;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxLogging;
        private DevExpress.XtraBars.BarButtonItem mnuViewLog;
        private DevExpress.XtraBars.BarButtonItem mnuClearLog;
        private DevExpress.XtraBars.BarButtonItem mnuSupportFiles;
        private DevExpress.XtraBars.BarButtonItem mnuResetCommonLocation;
        private DevExpress.XtraBars.BarButtonItem mnuClearGridLayout;
        private DevExpress.XtraBars.BarCheckItem mnuDebugMode;
        private DevExpress.XtraBars.BarButtonItem mnuManagePref;
        private DevExpress.XtraBars.BarButtonItem mnuBackup;
        private DevExpress.XtraBars.BarButtonItem mnuRestore;
        private System.ComponentModel.IContainer components;

    
        /// <summary>
        /// Builds only the controls, without the skin, logger, MDI and command-line setup that the
        /// public constructor performs.
        /// </summary>
        private CCRQAppBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: controls exist before the MDI registration, and the global info and
        /// logger exist before anything reads them.
        /// </summary>
        public CCRQAppBase(string[] args)
        {
            InitializeComponent();

            // Registers the DevExpress bonus skins so they can be chosen alongside the standard
            // skins.
            DevExpress.UserSkins.BonusSkins.Register();

            // Registers this form as the MDI parent for forms opened through DALROTIXFormControl.
            DALROTIXFormControl.SetMDIForm(this);

            // Creates the shared info and logger only when none exist yet, so instances created
            // earlier are kept rather than replaced.
            if (DALROTIXInfo.CurrentInfo == null)
            {
                DALROTIXInfo.CurrentInfo = new DALROTIXInfo(null);
            }
            if (DALROTIXInfo.CurrentLogger == null)
            {
                DALROTIXInfo.CurrentLogger = new DALROTIXLogger();
            }
            // A logger that failed to initialise is reported to the user but does not stop
            // start-up; the program runs on without logging.
            if (!DALROTIXInfo.CurrentLogger.IsInit)
            {
                // Placeholder 0 is the newline, 1 is the logger's error text and 2 is the log file
                // path.
                string logError = string.Format("Logging is disabled.{0}{0}Problem: {1}{0}{0}This program can continue but diagnostic information cannot be recorded unless you resolve this problem.{0}{0}Usually this means that the log file ({2}) has been set to read-only status, which is not correct. Try deleting the file.", System.Environment.NewLine, DALROTIXInfo.CurrentLogger.LogErrorMessage, DALROTIXInfo.CurrentLogger.LogFile);
                using (DALROTIXError warningDlg = new DALROTIXError(logError, default(enErrorNotes)))
                {
                    warningDlg.ShowDialog();
                }
            }

            // Hands the raw arguments to Quick.Session; openCompany later checks
            // Quick.Session.CommandlineCompany to decide whether to open a company given on the
            // command line.
            Quick.Session.CommandLine(args);
            Quick.Session.AppBaseForm = this;

        }

        /// <summary>
        /// Besides the designer components, it also releases the license object.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                if (_license != null)
                {
                    _license.Dispose();
                    _license = null;
                }

            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated setup that creates every menu item, nests the items under File,
        /// Window and Help, and wires their click, check and value-change handlers to the methods
        /// below.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.MainMenu = new DevExpress.XtraBars.Bar();
            this.mnuFile = new DevExpress.XtraBars.BarSubItem();
            this.mnuOpenCompany = new DevExpress.XtraBars.BarButtonItem();
            this.mnuInstall = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBackup = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRestore = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExit = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRefresh = new DevExpress.XtraBars.BarSubItem();
            this.mnuWindow = new DevExpress.XtraBars.BarSubItem();
            this.mnuMDIEnabled = new DevExpress.XtraBars.BarButtonItem();
            this.mnuCascade = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTile = new DevExpress.XtraBars.BarButtonItem();
            this.mdiChildList = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.mnuHelp = new DevExpress.XtraBars.BarSubItem();
            this.mnuAbout = new DevExpress.XtraBars.BarButtonItem();
            this.mnuContents = new DevExpress.XtraBars.BarButtonItem();
            this.mnuStatus = new DevExpress.XtraBars.BarButtonItem();
            this.mnuAppearance = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDebugging = new DevExpress.XtraBars.BarSubItem();
            this.mnuSupportFiles = new DevExpress.XtraBars.BarButtonItem();
            this.mnuXMLSave = new DevExpress.XtraBars.BarCheckItem();
            this.mnuXMLDisplay = new DevExpress.XtraBars.BarCheckItem();
            this.mnuLogging = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxLogging = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mnuViewLog = new DevExpress.XtraBars.BarButtonItem();
            this.mnuClearLog = new DevExpress.XtraBars.BarButtonItem();
            this.mnuResetCommonLocation = new DevExpress.XtraBars.BarButtonItem();
            this.mnuClearGridLayout = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDebugMode = new DevExpress.XtraBars.BarCheckItem();
            this.mnuManagePref = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainMenu});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuFile,
            this.mnuInstall,
            this.mnuExit,
            this.mnuHelp,
            this.mnuAbout,
            this.mnuContents,
            this.mnuStatus,
            this.mnuAppearance,
            this.mnuDebugging,
            this.mnuXMLSave,
            this.mnuXMLDisplay,
            this.mnuOpenCompany,
            this.mnuWindow,
            this.mnuCascade,
            this.mnuTile,
            this.barMdiChildrenListItem1,
            this.mdiChildList,
            this.mnuMDIEnabled,
            this.mnuRefresh,
            this.mnuLogging,
            this.mnuViewLog,
            this.mnuClearLog,
            this.mnuSupportFiles,
            this.mnuResetCommonLocation,
            this.mnuClearGridLayout,
            this.mnuDebugMode,
            this.mnuManagePref,
            this.mnuBackup,
            this.mnuRestore});
            this.BaseFormBarManager.MainMenu = this.MainMenu;
            this.BaseFormBarManager.MaxItemId = 58;
            this.BaseFormBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxLogging});
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // XMLTreeListDisplay
            // 
            this.XMLTreeListDisplay.Location = new System.Drawing.Point(426, 25);
            this.XMLTreeListDisplay.Size = new System.Drawing.Size(278, 508);
            // 
            // MainMenu
            // 
            this.MainMenu.BarName = "Menu Bar";
            this.MainMenu.DockCol = 0;
            this.MainMenu.DockRow = 0;
            this.MainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainMenu.FloatLocation = new System.Drawing.Point(99, 228);
            this.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelp)});
            this.MainMenu.OptionsBar.AllowQuickCustomization = false;
            this.MainMenu.OptionsBar.DisableClose = true;
            this.MainMenu.OptionsBar.DisableCustomization = true;
            this.MainMenu.OptionsBar.DrawDragBorder = false;
            this.MainMenu.Text = "Menu Bar";
            // 
            // mnuFile
            // 
            this.mnuFile.Caption = "&File";
            this.mnuFile.Id = 0;
            this.mnuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOpenCompany),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInstall),            
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBackup),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExit)});
            this.mnuFile.Name = "mnuFile";
            // 
            // mnuOpenCompany
            // 
            this.mnuOpenCompany.Caption = "&Open Company";
            this.mnuOpenCompany.Id = 31;
            this.mnuOpenCompany.Name = "mnuOpenCompany";
            this.mnuOpenCompany.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOpenCompany_ItemClick);
            // 
            // mnuInstall
            // 
            this.mnuInstall.Caption = "Install &New Company";
            this.mnuInstall.Id = 2;
            this.mnuInstall.Name = "mnuInstall";
            this.mnuInstall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInstall_ItemClick);
            // 
            // mnuBackup
            // 
            this.mnuBackup.Caption = "Back Up Preferences/Reports";
            toolTipTitleItem1.Text = "Backup";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "This will copy your preference settings and report templates to a folder of your " +
                "choosing, as a backup.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.mnuBackup.SuperTip = superToolTip1;
            this.mnuBackup.Id = 56;
            this.mnuBackup.Name = "mnuBackup";
            this.mnuBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBackup_ItemClick);
            // 
            // mnuRestore
            // 
            this.mnuRestore.Caption = "Restore Backup";
            toolTipTitleItem2.Text = "Restore";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Use this to restore backups of your preference settings and report templates from" +
                " a folder\r\n";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.mnuRestore.SuperTip = superToolTip2;
            this.mnuRestore.Id = 57;
            this.mnuRestore.Name = "mnuRestore";
            this.mnuRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRestore_ItemClick);
            // 
            // mnuExit
            // 
            this.mnuExit.Caption = "E&xit";
            this.mnuExit.Id = 3;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuExit_ItemClick);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Caption = "Refresh ";
            this.mnuRefresh.Enabled = false;
            this.mnuRefresh.Id = 45;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // mnuWindow
            // 
            this.mnuWindow.Caption = "&Window";
            this.mnuWindow.Id = 33;
            this.mnuWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuMDIEnabled ),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCascade),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mdiChildList, true)});
            this.mnuWindow.MergeOrder = 2;
            this.mnuWindow.Name = "mnuWindow";
            // 
            // mnuMDIEnabled
            // 
            this.mnuMDIEnabled.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mnuMDIEnabled.Caption = "MDI Enabled";
            this.mnuMDIEnabled.Down = true;
            this.mnuMDIEnabled.Id = 43;
            this.mnuMDIEnabled.Name = "mnuMDIEnabled";
            this.mnuMDIEnabled.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuMDIEnabled_DownChanged);
            // 
            // mnuCascade
            // 
            this.mnuCascade.Caption = "Cascade";
            this.mnuCascade.Id = 36;
            this.mnuCascade.ImageIndex = 6;
            this.mnuCascade.Name = "mnuCascade";
            this.mnuCascade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuCascade_ItemClick);
            // 
            // mnuTile
            // 
            this.mnuTile.Caption = "Tile";
            this.mnuTile.Id = 37;
            this.mnuTile.ImageIndex = 7;
            this.mnuTile.Name = "mnuTile";
            this.mnuTile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTile_ItemClick);
            // 
            // mdiChildList
            // 
            this.mdiChildList.Caption = "Mdi child list";
            this.mdiChildList.Id = 39;
            this.mdiChildList.Name = "mdiChildList";
            // 
            // mnuHelp
            // 
            this.mnuHelp.Caption = "&Help";
            this.mnuHelp.Id = 4;
            this.mnuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAbout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuContents),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAppearance),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDebugging)});
            this.mnuHelp.Name = "mnuHelp";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Caption = "About";
            this.mnuAbout.Id = 5;
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuAbout_ItemClick);
            // 
            // mnuContents
            // 
            this.mnuContents.Caption = "View Help";
            this.mnuContents.Id = 6;
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuContents_ItemClick);
            // 
            // mnuStatus
            // 
            this.mnuStatus.Caption = "Status";
            this.mnuStatus.Id = 8;
            this.mnuStatus.Name = "mnuStatus";
            this.mnuStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuStatus_ItemClick);
            // 
            // mnuAppearance
            // 
            this.mnuAppearance.Caption = "Appearance";
            this.mnuAppearance.Id = 9;
            this.mnuAppearance.Name = "mnuAppearance";
            this.mnuAppearance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuAppearance_ItemClick);
            // 
            // mnuDebugging
            // 
            this.mnuDebugging.Caption = "Tech Support";
            this.mnuDebugging.Id = 27;
            this.mnuDebugging.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSupportFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuXMLSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuXMLDisplay),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuLogging),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuViewLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuClearLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuResetCommonLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuClearGridLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDebugMode)});
            this.mnuDebugging.Name = "mnuDebugging";
            this.mnuDebugging.Popup += new System.EventHandler(this.mnuDebugging_Popup);
            // 
            // mnuSupportFiles
            // 
            this.mnuSupportFiles.Caption = "Save Support Files";
            this.mnuSupportFiles.Id = 50;
            this.mnuSupportFiles.Name = "mnuSupportFiles";
            this.mnuSupportFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSupportFiles_ItemClick);
            // 
            // mnuXMLSave
            // 
            this.mnuXMLSave.Caption = "XML Save";
            this.mnuXMLSave.Id = 29;
            this.mnuXMLSave.Name = "mnuXMLSave";
            this.mnuXMLSave.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.mnuXMLSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuXMLSave_ItemClick);
            // 
            // mnuXMLDisplay
            // 
            this.mnuXMLDisplay.Caption = "XML Display";
            this.mnuXMLDisplay.Id = 30;
            this.mnuXMLDisplay.Name = "mnuXMLDisplay";
            this.mnuXMLDisplay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuXMLDisplay_ItemClick);
            // 
            // mnuLogging
            // 
            this.mnuLogging.Caption = "Logging: ";
            this.mnuLogging.Edit = this.repositoryItemComboBoxLogging;
            this.mnuLogging.Hint = "Set logging level";
            this.mnuLogging.Id = 47;
            this.mnuLogging.Name = "mnuLogging";
            this.mnuLogging.Width = 100;
            this.mnuLogging.EditValueChanged += new System.EventHandler(this.mnuLogging_EditValueChanged);
            // 
            // repositoryItemComboBoxLogging
            // 
            this.repositoryItemComboBoxLogging.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.repositoryItemComboBoxLogging.Appearance.Options.UseFont = true;
            this.repositoryItemComboBoxLogging.AutoHeight = false;
            this.repositoryItemComboBoxLogging.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxLogging.Items.AddRange(new object[] {
            "CRITICAL",
            "ERROR",
            "VERBOSE",
            "NONE"});
            this.repositoryItemComboBoxLogging.Name = "repositoryItemComboBoxLogging";
            this.repositoryItemComboBoxLogging.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // mnuViewLog
            // 
            this.mnuViewLog.Caption = "View Log";
            this.mnuViewLog.Id = 48;
            this.mnuViewLog.Name = "mnuViewLog";
            this.mnuViewLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuViewLog_ItemClick);
            // 
            // mnuClearLog
            // 
            this.mnuClearLog.Caption = "Clear Log";
            this.mnuClearLog.Id = 49;
            this.mnuClearLog.Name = "mnuClearLog";
            this.mnuClearLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuClearLog_ItemClick);
            // 
            // mnuResetCommonLocation
            // 
            this.mnuResetCommonLocation.Caption = "Reset Common Location";
            this.mnuResetCommonLocation.Id = 51;
            this.mnuResetCommonLocation.Name = "mnuResetCommonLocation";
            this.mnuResetCommonLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuResetCommonLocation_ItemClick);
            // 
            // mnuClearGridLayout
            // 
            this.mnuClearGridLayout.Caption = "Clear All Saved Grid Layouts";
            this.mnuClearGridLayout.Id = 52;
            this.mnuClearGridLayout.Name = "mnuClearGridLayout";
            this.mnuClearGridLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuClearGridLayout_ItemClick);
            // 
            // mnuDebugMode
            // 
            this.mnuDebugMode.Caption = "Debug Mode";
            this.mnuDebugMode.Id = 53;
            this.mnuDebugMode.Name = "mnuDebugMode";
            this.mnuDebugMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDebugMode_CheckedChanged);
            // 
            // mnuManagePref
            // 
            this.mnuManagePref.Id = 55;
            this.mnuManagePref.Name = "mnuManagePref";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barMdiChildrenListItem1
            // 
            this.barMdiChildrenListItem1.Caption = "barMdiChildrenListItem1";
            this.barMdiChildrenListItem1.Id = 38;
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            // 
            // CCRQAppBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(704, 560);
            this.IsMdiContainer = true;
            this.Name = "CCRQAppBase";
            this.helpBaseForm.SetShowHelp(this, false);
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DALROTIXAppBase";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CCRQAppBase_Closing);
            this.Load += new System.EventHandler(this.CCRQAppBase_Load);
            this.Controls.SetChildIndex(this.XMLTreeListDisplay, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Closes the session only when one was created and is still open, so closing before any
        /// company was opened does nothing here.
        /// </summary>
        private void FinishUp()
        {
            if (productSession != null && productSession.IsOpen)
            {
                productSession.Close();
            }
        }

        /// <summary>
        /// Runs on every close request, including those from Exit and Restore, so the session is
        /// closed before the application ends.
        /// </summary>
        private void CCRQAppBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FinishUp();
        }
        private void CCRQAppBase_Load(object sender, System.EventArgs e)
        {
            // With no logger, the log-level combo is disabled because there is nothing for it to
            // change.
            if (DALROTIXInfo.CurrentLogger == null)
            {
                mnuLogging.Enabled = false;
            }

            if (DALROTIXInfo.CurrentInfo != null)
            {
                this.Text = DALROTIXInfo.CurrentInfo.ApplicationName;
            }
            
        }
        /// <summary>
        /// Delegates to the virtual installationWizardFinal, which does nothing unless a subclass
        /// overrides it.
        /// </summary>
        private void mnuInstall_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            installationWizardFinal();
        }
        private void mnuAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fills every About field from DALROTIXInfo.CurrentInfo, which the public constructor
            // guarantees was created.
            using (BaseAbout about = new BaseAbout(helpBaseForm.HelpNamespace))
            {
                about.Product = DALROTIXInfo.CurrentInfo.ApplicationName;
                about.RegisteredCompany = DALROTIXInfo.CurrentInfo.OrganizationName;
                about.RegisteredSerial = DALROTIXInfo.CurrentInfo.SerialName; ;
                about.RegisteredUser = DALROTIXInfo.CurrentInfo.UserName;
                about.Version = DALROTIXInfo.CurrentInfo.VersionName;
                about.CopyRight = DALROTIXInfo.CurrentInfo.CopyrightName;
                about.ShowDialog();
            }
        }
        private void mnuExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Close raises Closing and so runs FinishUp before Application.Exit ends the message
            // loop.
            this.Close();
            System.Windows.Forms.Application.Exit();
        }
        private void mnuContents_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Help.ShowHelp(this, helpBaseForm.HelpNamespace);
        }
        private void mnuAppearance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The appearance dialog receives the current parmApplication, so it works with the
            // preferences of the last open.
            using(Appearance appearance = new Appearance(parmApplication,helpBaseForm.HelpNamespace))
            {
                appearance.ShowDialog();
            }
        }
        private void mnuStatus_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (CCRQAppBaseStatus status = new CCRQAppBaseStatus(parmApplication))
            {
                // The session and version rows apply only to QuickBooks-type applications, so they
                // are hidden for every other type.
                if (DALROTIXInfo.ApplicationType != ENAppType.QuickBooks)
                {
                    status.SessionRow = false;
                    status.VersionRow = false;
                }
                status.ShowDialog();
            }
        }
        private void mnuXMLSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Flips the global flag and then mirrors it onto the check item, so the menu and the
            // flag stay in step.
            DALROTIXInfo.SaveXML = !DALROTIXInfo.SaveXML;
            mnuXMLSave.Checked = DALROTIXInfo.SaveXML;
        }
        private void mnuXMLDisplay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DALROTIXInfo.ShowXML = !DALROTIXInfo.ShowXML;
            mnuXMLDisplay.Checked = DALROTIXInfo.ShowXML;
        }
        /// <summary>
        /// Empty hook for subclasses; openCompany and openApplication both call it with false after
        /// the session is set up.
        /// </summary>
        protected virtual void setupOpt1(bool value)
        {
        }
        protected virtual void setupLicensing()
        {
        }
        /// <summary>
        /// Empty hook for subclasses, called once a company has opened, or straight away for
        /// non-QuickBooks applications and from openApplication.
        /// </summary>
        protected virtual void setupCompany()
        {
        }
        /// <summary>
        /// Empty hook for subclasses, called when the company dialog returns a result other than OK
        /// or Cancel.
        /// </summary>
        protected virtual void makeCompanyAnyway()
        {
        }
        protected virtual void installationWizardFinal()
        {
        }
        /// <summary>
        /// Opens without forcing the dialog, so the current or command-line company is tried first.
        /// </summary>
        protected void openCompany()
        {
            openCompany(false);
        }
        /// <summary>
        /// Builds preferences and the session, then chooses how to pick a company. Errors in the
        /// setup block are only logged as errors, and the license and company steps still run
        /// afterwards.
        /// </summary>
        protected void openCompany(bool forceOpen)
        {
            try
            {
                parmApplication = new CCRQParmUser(helpBaseForm.HelpNamespace);
                SetSession();
                try
                {
                    // A failure reading SuppressMDI is logged as critical in its own try, so
                    // setupOpt1 still runs.
                    if (parmApplication.SuppressMDI)
                    {
                        mnuMDIEnabled.Down = false;
                    }
                }
                catch (Exception excp2)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(excp2.Message);
                }

                setupOpt1(false);
            }
            catch (Exception excp)
            {
                DALROTIXInfo.CurrentLogger.logError(excp.Message);
            }
            // Runs whether or not the setup block above failed.
            DALROTIXInfo.CurrentInfo.LicenseSetup("", "", "Trial");
            if (DALROTIXInfo.ApplicationType == ENAppType.QuickBooks)
            {
                using (CCRQOpenCompany ocomp = new CCRQOpenCompany(productSession,helpBaseForm.HelpNamespace))
                {
                    DialogResult compResult = DialogResult.Cancel;

                    ocomp.IsNew = parmApplication.IsNew;
                    // forceOpen, from the menu, always shows the dialog. New preferences or no
                    // command-line company try the current company and fall back to the dialog.
                    // Otherwise the command-line company is opened. For example, a start with a
                    // company argument and existing preferences takes the last branch.
                    if (forceOpen)
                    {
                        compResult = ocomp.ShowDialog();
                    }
                    else if (parmApplication.IsNew || Quick.Session.CommandlineCompany == null)
                    {
                        compResult = ocomp.OpenCurrentCompany();
                        if (compResult != System.Windows.Forms.DialogResult.OK)
                        {
                            compResult = ocomp.ShowDialog();
                        }                        
                    }
                    else
                    {
                        compResult = ocomp.OpenCommandLineCompany(parmApplication);
                    }
                    // OK sets the title to "Name: company" and calls setupCompany. Cancel closes
                    // this form. Any other result titles the window "(no company file)" and calls
                    // makeCompanyAnyway.
                    if (compResult == System.Windows.Forms.DialogResult.OK)
                    {
                        companyFileName = productSession.CompanyName;
                        this.Text = string.Format("{0}: {1}",DALROTIXInfo.CurrentInfo.ApplicationName, companyFileName);
                        setupCompany();
                    }
                    else if (compResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.Text = string.Format("{0}: (no company file)", DALROTIXInfo.CurrentInfo.ApplicationName);
                        makeCompanyAnyway();
                    }
                }
            }
            else
            {
                // Non-QuickBooks applications skip the company dialog and hide the Open and
                // Install items from the menu, leaving them visible only while customizing.
                this.Text = DALROTIXInfo.CurrentInfo.ApplicationName;
                setupCompany();
                mnuOpenCompany.Visibility = BarItemVisibility.OnlyInCustomizing;
                mnuInstall.Visibility = BarItemVisibility.OnlyInCustomizing;
            }
        }
        /// <summary>
        /// Requires parmApplication to be assigned first, since the session is stored on it; any
        /// exception is logged as critical with a SetSession prefix and not rethrown.
        /// </summary>
        protected void SetSession()
        {
            try
            {
                if (DALROTIXInfo.ApplicationType != ENAppType.QuickBooks)
                {
                    // An existing session is kept even if it is of the other type, because a
                    // session is only created while productSession is null.
                    if (productSession == null)
                    {
                        productSession = new SessionOther(DALROTIXInfo.CurrentInfo.ApplicationName, helpBaseForm.HelpNamespace);
                    }
                }
                else
                {
                    if (productSession == null)
                    {
                        productSession = new Quick.Session(DALROTIXInfo.CurrentInfo.ApplicationName, helpBaseForm.HelpNamespace);
                    }
                    // Sessions reporting a supported version below 5.0 turn MDI off.
                    if (productSession.SupportedVersionNo < 5.0)
                    {
                        mnuMDIEnabled.Down = false;
                    }
                }
                parmApplication.CurrentSession = productSession;
            }
            catch (Exception excp)
            {
                DALROTIXInfo.CurrentLogger.logCritical(string.Format("SetSession: {0}", excp.Message));
            }
        }
        /// <summary>
        /// Opens without any company dialog and always uses a Quick.Session, whatever the
        /// application type. The window ends up titled "(no company file)".
        /// </summary>
        protected void openApplication()
        {
            try
            {
                parmApplication = new CCRQParmUser(helpBaseForm.HelpNamespace);

                if (productSession == null)
                {
                    productSession = new Quick.Session(DALROTIXInfo.CurrentInfo.ApplicationName, helpBaseForm.HelpNamespace);
                }
                parmApplication.CurrentSession = productSession;
                try
                {
                    // The version check wins. SuppressMDI is only read when the version is 5.0 or
                    // higher, and either condition turns MDI off. Errors here are ignored
                    // silently.
                    if (productSession.SupportedVersionNo < 5.0)
                    {
                        mnuMDIEnabled.Down = false;
                    }
                    else if (parmApplication.SuppressMDI)
                    {
                        mnuMDIEnabled.Down = false;
                    }
                }
                catch
                {
                }

                setupOpt1(false);
            }
            catch (Exception excp)
            {
                DALROTIXInfo.CurrentLogger.logError(excp.Message);
            }
            DALROTIXInfo.CurrentInfo.LicenseSetup("", "", "Trial");
           
            setupCompany();
            // Set after setupCompany, so this title replaces any title the hook set.
            this.Text = string.Format("{0}: (no company file)", DALROTIXInfo.CurrentInfo.ApplicationName);
        }
        /// <summary>
        /// Chooses between a missing drive or path message and a permissions message using
        /// DriveNotExist; both name the file as FileName plus .XML and the folder, and show in an
        /// HTML-format error dialog with the exception.
        /// </summary>
        protected static void displayPermissionError(DALROTIXPermissionException rootex)
        {

            if (rootex.DriveNotExist)
            {
                string message = string.Format("DRIVE\\PATH ERROR: {0}.XML{1}{1}The program cannot work with the Common Location you have chosen, which currently is {2}. The drive\\path does not exist. Select Help/Tech Support/Change Common Location from the program menu and pick another location.", rootex.FileName, Environment.NewLine, rootex.FolderName);
                using (DALROTIXError errorDialog = new DALROTIXError(message, rootex, enErrorNotes.HtmlFormat))
                {
                    errorDialog.ShowDialog();
                }
            }
            else
            {
                string message = string.Format("PERMISSION ERROR: {0}.XML{1}{1}The program cannot work with the Common Location you have chosen, which currently is {2}. Your Windows permissions don't let you save information here. Either change Windows permissions here, or select Help/Tech Support/Change Common Location from the program menu and pick another location.", rootex.FileName, Environment.NewLine, rootex.FolderName);
                using (DALROTIXError errorDialog = new DALROTIXError(message, rootex, enErrorNotes.HtmlFormat))
                {
                    errorDialog.ShowDialog();
                }
            }
        }
        private void mnuOpenCompany_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Open child forms are closed before another company is chosen; a failure is
                // logged and the forced open still goes ahead.
                foreach (Form f in this.MdiChildren)
                {
                    f.Close();
                }
            }
            catch (Exception excp)
            {
                DALROTIXInfo.CurrentLogger.logError(excp.Message);
            }
            openCompany(true);
        }
        private void mnuCascade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }
        private void mnuTile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Tile arranges the child windows horizontally.
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        private void mnuMDIEnabled_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Cascade and Tile are enabled only while MDI is on, since they lay out MDI children.
            if (mnuMDIEnabled.Down)
            {
                mnuCascade.Enabled = true;
                mnuTile.Enabled = true;
            }
            else
            {
                mnuCascade.Enabled = false;
                mnuTile.Enabled = false;
            }
            if (parmApplication != null)
            {
                // Stores the inverse of the check state, so unchecking MDI saves SuppressMDI as
                // true; this is skipped before any open has created parmApplication.
                parmApplication.SuppressMDI = !mnuMDIEnabled.Down;
            }
            // Switches the container mode and informs DALROTIXFormControl so forms it opens follow
            // the new setting.
            this.IsMdiContainer = mnuMDIEnabled.Down;
            DALROTIXFormControl.Enabled(mnuMDIEnabled.Down);
            
        }
        private void mnuLogging_EditValueChanged(object sender, System.EventArgs e)
        {
            // Converts the chosen combo text, one of CRITICAL, ERROR, VERBOSE or NONE, through
            // BaseLogger.loglevelTrans into the preference log level.
            parmApplication.LogLevel = BaseLogger.loglevelTrans((string)mnuLogging.EditValue);
        }
        private void mnuDebugging_Popup(object sender, System.EventArgs e)
        {
            // Refreshes the submenu from the global values each time it opens, so its controls
            // show changes made anywhere else.
            if (DALROTIXInfo.CurrentLogger != null)
            {
                mnuLogging.EditValue = DALROTIXInfo.CurrentLogger.LogLevel.ToString(); 
            }
            mnuXMLDisplay.Checked = DALROTIXInfo.ShowXML;
            mnuXMLSave.Checked = DALROTIXInfo.SaveXML;

        }
        private void mnuViewLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string errorMessage;
            // viewLog reports failure through its return value and an out message, which is then
            // shown as a note.
            if (!DALROTIXInfo.CurrentLogger.viewLog(out errorMessage))
            {
                DALROTIXError.Note(errorMessage);
            }
        }
        private void mnuClearLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The log is cleared only after a Yes answer.
            if (XtraMessageBox.Show("Are you sure you want to clear the log?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                DALROTIXInfo.CurrentLogger.clearLog();                
            }

        }
        private void mnuSupportFiles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = "Select a folder to store the support files.";
            // Starts the folder picker at the local document folder, creating it first if needed;
            // if creation fails, the error is logged and the picker gets an empty starting path.
            string currentPath = DALROTIXInfo.LocalDocumentPath;
            if (!System.IO.Directory.Exists(currentPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(currentPath);
                }
                catch (Exception excp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(excp.Message);
                    currentPath = "";
                }
            }
            fd.SelectedPath = currentPath;
            DialogResult result = fd.ShowDialog();
            // Nothing is saved if the dialog is cancelled.
            if (result == DialogResult.OK)
            {
                // save XML files and Log File
                DALROTIXInfo.SaveErrorFiles(fd.SelectedPath);
                DALROTIXError.Info(string.Format("The files have been saved to {0}", fd.SelectedPath));
            }

        }

        private void mnuResetCommonLocation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {  
            // After resetting the location the company is opened again without forcing the dialog,
            // which also rebuilds parmApplication.
            parmApplication.ResetCommonLocation();
            openCompany(false);
        }

        /// <summary>
        /// Deletes only files matching DALROTIXForm*.XML in the local parameter folder. Errors are
        /// logged, and "Cleared" is reported even if some deletions failed.
        /// </summary>
        private void mnuClearGridLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Button2 makes Cancel the default, so pressing Enter does not delete anything.
            if (XtraMessageBox.Show("Are you sure you want to clear all saved grid layouts?", "Clear Grid Layouts", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                try
                {
                    string[] files = System.IO.Directory.GetFiles(DALROTIXInfo.LocalParmPath, "DALROTIXForm*.XML");
                    if (files != null && files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            System.IO.File.Delete(file);
                        }
                    }
                }
                catch (Exception excp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(excp.Message);
                }
                DALROTIXError.Info("Cleared");

            }
            
        }

        private void mnuDebugMode_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The global debug flag mirrors the check state on every change.
            DALROTIXInfo.DebugMode = mnuDebugMode.Checked;
        }
        private void mnuBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BackupFiles();
        }
        /// <summary>
        /// Copies report templates from the common location into a chosen folder, overwriting any
        /// existing copies, and then saves the support files there too.
        /// </summary>
        private void BackupFiles()
        {
            string newFile;
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = "Select a folder to back up your preferences and reports.";

            try
            {
                // A failure to create the default folder is only logged; the picker is still shown
                // starting at that path.
                if (!System.IO.Directory.Exists(DALROTIXInfo.LocalDocumentPath))
                {
                    System.IO.Directory.CreateDirectory(DALROTIXInfo.LocalDocumentPath);
                }
            }
            catch (Exception excp)
            {
                DALROTIXInfo.CurrentLogger.logError(excp.Message);
            }
            fd.SelectedPath = DALROTIXInfo.LocalDocumentPath;
            DialogResult result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    StatusWait("Copying files");
                    string[] files = System.IO.Directory.GetFiles(parmApplication.CommonLocation, string.Format("*.{0}",DALROTIXReportExpress.ExpressFileExtension));
                    if (files != null && files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            // The target keeps the source file name in the chosen folder; for
                            // example, "Sales" plus the template extension under the common
                            // location becomes the same name under the chosen folder.
                            newFile = string.Format("{0}{1}{2}", fd.SelectedPath, System.IO.Path.DirectorySeparatorChar, System.IO.Path.GetFileName(file));
                            System.IO.File.Copy(file, newFile, true);
                        }
                    }
                    // save XML files and Log File
                    DALROTIXInfo.SaveErrorFiles(fd.SelectedPath);
                    DALROTIXError.Info(string.Format("Backup complete, your files can be found at {0}", fd.SelectedPath));

                }
                catch (Exception excp)
                {
                    // The first failing copy stops the rest; the error is logged and shown, and
                    // finally still closes the status display that StatusWait opened.
                    DALROTIXInfo.CurrentLogger.logCritical(excp.Message);
                    using (DALROTIXError errorDialog = new DALROTIXError("Backup error", excp))
                    {
                        errorDialog.ShowDialog();
                    }
                }
                finally
                {
                    StatusClose();
                }
            }
        }
        /// <summary>
        /// Virtual so subclasses can replace the restore behaviour.
        /// </summary>
        protected virtual void mnuRestore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RestoreFiles();
        }
        /// <summary>
        /// Copies every template from the chosen folder into the common location, overwriting, then
        /// copies CCRQ.xml, and ends the program so it restarts with the restored files.
        /// </summary>
        protected virtual void RestoreFiles()
        {
            string existingFilePath, newFilePath;

            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = "Select the folder that contains your backup files.";
            fd.SelectedPath = DALROTIXInfo.LocalDocumentPath;
            // The new-folder button is hidden, since the source must be a folder that already
            // holds backups.
            fd.ShowNewFolderButton = false;
            DialogResult result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    StatusWait("Copying files");
                    string[] files = System.IO.Directory.GetFiles(fd.SelectedPath, string.Format("*.{0}", DALROTIXReportExpress.ExpressFileExtension));
                    if (files != null && files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            existingFilePath = string.Format("{0}{1}{2}", parmApplication.CommonLocation, System.IO.Path.DirectorySeparatorChar, System.IO.Path.GetFileName(file));
                            System.IO.File.Copy(file, existingFilePath, true);
                        }
                    }
                    // we always restore CCRQ.XML
                    newFilePath = string.Format("{0}{1}{2}", fd.SelectedPath, System.IO.Path.DirectorySeparatorChar, "CCRQ.xml");
                    existingFilePath = string.Format("{0}{1}{2}", parmApplication.CommonLocation, System.IO.Path.DirectorySeparatorChar, "CCRQ.xml");

                    // If the backup folder lacks CCRQ.xml this copy throws, the error is shown and
                    // the program stays open, but any templates copied before it remain in place.
                    System.IO.File.Copy(newFilePath, existingFilePath, true);
                        
                    DALROTIXError.Info("Restore complete, we must close the program so that you can restart with the updated files.");
                    // Close runs FinishUp through Closing before Application.Exit ends the
                    // program.
                    this.Close();
                    Application.Exit();
                }
                catch (Exception excp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(excp.Message);
                    using (DALROTIXError errorDialog = new DALROTIXError("Backup error", excp))
                    {
                        errorDialog.ShowDialog();
                    }
                }
                finally
                {
                    StatusClose();
                }
            }
        }
    }
}
