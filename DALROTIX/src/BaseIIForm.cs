/*
 * Base XtraForm that gives derived forms a shared bottom status bar: a status caption, a progress
 * bar that bounces back and forth, a "?" help button, and Layout and Activities menus that pass
 * each click on to an array of ParmletWindow objects. Every constructor runs the designer setup
 * first and then BaseFormSetup, which applies a shared icon, optionally attaches the form to the
 * MDI parent, and sets the help namespace. The status methods write either to this form or to the
 * form returned by DALROTIXFormControl.GetMDIForm. A wait cursor set by a wait call is cleared by
 * the next status call through the resetCursor flag. EnableActivity only has an effect after
 * SetParmlet has supplied at least one parmlet. Waiting reuses all of this as a small tool window
 * that sets a wait cursor and restores it when it closes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DALROTIX;

namespace DALROTIX
{
    /// <summary>
    /// Supports XtraForms
    /// </summary>
    public class BaseIIForm : XtraForm
    {
        #region Protected or Public Can Override

        /// <summary>
        /// Construct the Form.
        /// If mainwindow is true, the form is part of the DALROTIXInfo.CurrentInfo.MDIForm
        /// </summary>
        /// <param name="isMDI">Is this a mainwindow</param>
        /// <param name="helpFileName">The fully qualified helpfile or Null.</param>
        public BaseIIForm(bool isMDI, string helpFileName)
        {
            // InitializeComponent must run before BaseFormSetup, because BaseFormSetup writes to
            // helpBaseForm, which is created in InitializeComponent.
            InitializeComponent();
            BaseFormSetup(isMDI, helpFileName);
        }

        /// <summary>
        /// Construct the Form.
        /// If mainwindow is true, the form is part of the DALROTIXInfo.CurrentInfo.MDIForm
        /// </summary>
        public BaseIIForm()
        {
            // Without an explicit help file, the one in DALROTIXInfo.CurrentInfo is used when that
            // object exists.
            string helpFile = null;
            InitializeComponent();
            // CurrentInfo can be null, for example before application info is set up; the form
            // then keeps the designer's help settings.
            if (DALROTIXInfo.CurrentInfo != null)
            {
                helpFile = DALROTIXInfo.CurrentInfo.HelpFile;
            }
            // The parameterless constructor always asks to become an MDI child.
            BaseFormSetup(true, helpFile);
        }

        /// <summary>
        /// Construct the Form.
        /// If mainwindow is true, the form is part of the DALROTIXInfo.CurrentInfo.MDIForm
        /// </summary>
        /// <param name="helpFileName">The fully qualified helpfile or Null.</param>
        public BaseIIForm(string helpFileName)
        {
            InitializeComponent();
            BaseFormSetup(true, helpFileName);
        }

        /// <summary>
        /// Construct the Form.
        /// If mainwindow is true, the form is part of the DALROTIXInfo.CurrentInfo.MDIForm
        /// </summary>
        /// <param name="isMDI">Is this a mainwindow</param>
        public BaseIIForm(bool isMDI)
        {
            // Same help-file fallback as the parameterless constructor, but the caller chooses
            // whether the form joins the MDI parent.
            string helpFile = null;
            InitializeComponent();
            if (DALROTIXInfo.CurrentInfo != null)
            {
                helpFile = DALROTIXInfo.CurrentInfo.HelpFile;
            }
            BaseFormSetup(isMDI, helpFile);
        }
        #endregion

        private void BaseFormSetup(bool isMDI, string helpFileName)
        {
            Form tempform;
            // The shared icon replaces the designer icon only when GetIcon returns one; otherwise
            // the resource icon set in InitializeComponent stays.
            System.Drawing.Icon icon = DALROTIXFormControl.GetIcon();
            if (icon != null)
            {
                this.Icon = icon;
            }
            if (isMDI == true)
            {
                // If GetMDIForm returns null, the form stays top-level even though isMDI was true.
                tempform = DALROTIXFormControl.GetMDIForm();
                if(tempform != null)
                {
                    this.MdiParent = tempform ;
                }
            }
            // A null help file leaves HelpNamespace as the designer left it.
            if (helpFileName != null)
            {
                helpBaseForm.HelpNamespace = helpFileName;
            }
        }

        /// <summary>
        /// Start display of Progress Bar.
        /// </summary>
        /// <param name="maximum"> Required;  Maximum value of Progress Bar</param>
        public void ProgBarStart(int maximum)
        {
            // Values below 1 are raised to 1 so the bar always has a range; for example,
            // ProgBarStart(0) behaves like ProgBarStart(1).
            if (maximum < 1)
            {
                maximum = 1;
            }
            baseEditBarProgress.Step = 1;
            // progBarMaximum keeps a copy of the limit so ProgBarStep can reverse direction
            // without reading it back from the editor.
            baseEditBarProgress.Maximum = this.progBarMaximum = maximum;
            // EditValue must hold a boxed int, because ProgBarStep unboxes it with an (int) cast.
            baseBarProgress.EditValue = 0;
            baseBarProgress.Visibility = BarItemVisibility.Always;
            progBarIncrement = 1;
        }

        /// <summary>
        /// End display of Progress bar.
        /// </summary>
        public void ProgBarEnd()
        {
            baseBarProgress.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Perform next step in Progress Bar.
        /// </summary>

        public void ProgBarStep()
        {
            try
            {
                // The value bounces between 0 and the maximum. With a maximum of 3 it goes
                // 0,1,2,3, then the increment becomes -1 and it goes 2,1,0, then the increment
                // becomes +1 again. If EditValue is not a boxed int, the cast throws, the empty
                // catch swallows the exception, and the bar stays as it was.
                int value = (int)baseBarProgress.EditValue + progBarIncrement;
                baseBarProgress.EditValue = value;
                if (value >= progBarMaximum)
                {
                    progBarIncrement = -1;
                }
                if (value <= 0)
                {
                    progBarIncrement = 1;
                }
                // Refresh repaints the item right away instead of waiting for the next normal
                // paint.
                this.baseBarProgress.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set the parmlet for the form.
        /// </summary>
        public void SetParmlet(params ParmletWindow[] inParm)
        {
            // Each call replaces any earlier parmlets. Calling it with no arguments stores an
            // empty array, yet the Layout menu is still shown.
            this.baseParmlet = inParm;
            baseParmMenu.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Sets EnableActivity to true/false.
        /// </summary>

        public bool EnableActivity
        {
            set
            {
                // There is no getter. The setter does nothing while no parmlet, or an empty array,
                // has been set.
                if (this.baseParmlet != null && this.baseParmlet.Length > 0)
                {
                    if (value == true)
                    {
                        baseActivityMenu.Visibility = BarItemVisibility.Always;
                        // Print and Excel are hidden first and then shown again if any parmlet
                        // supports them, so each menu item shows the combined ability of all
                        // parmlets. An exception from one parmlet is logged and the loop moves on
                        // to the next.
                        baseActivityMenuExcel.Visibility = BarItemVisibility.Never;
                        baseActivityMenuPrint.Visibility = BarItemVisibility.Never;
                        foreach (ParmletWindow temp in this.baseParmlet)
                        {
                            try
                            {
                                if (temp.CanExportExcel == true)
                                {
                                    this.baseActivityMenuExcel.Visibility = BarItemVisibility.Always;
                                }
                                if (temp.CanPrint == true)
                                {
                                    baseActivityMenuPrint.Visibility = BarItemVisibility.Always;
                                }
                            }catch(Exception ex)
                            {
                                DALROTIXInfo.CurrentLogger.logError(ex.Message);
                            }
                        }
                    }
                    else
                    {
                        // Turning activity off hides only the parent Activities menu; its Print
                        // and Excel items keep whatever visibility they had.
                        baseActivityMenu.Visibility = BarItemVisibility.Never;
                    }
                }
            }
        }

        private void BaseParmMenuSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The try block wraps the whole loop, so the first parmlet that throws stops Save for
            // all the parmlets after it; the error is then logged. The Reset, Print and Excel
            // handlers below work the same way.
            try
            {
                if (baseParmlet != null)
                {
                    foreach (ParmletWindow temp in this.baseParmlet)
                    {
                        temp.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        private void BaseParmMenuReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (baseParmlet != null)
                {
                    foreach (ParmletWindow temp in this.baseParmlet)
                    {
                        // The Reset menu item calls Disable on each parmlet.
                        temp.Disable();
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        private void baseActivityMenuPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (baseParmlet != null)
                {
                    foreach (ParmletWindow temp in this.baseParmlet)
                    {
                        temp.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        private void baseActivityMenuExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (baseParmlet != null)
                {
                    foreach (ParmletWindow temp in this.baseParmlet)
                    {
                        temp.ExportExcel();
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        /// <summary>
        /// A null target falls back to this form. The pending wait cursor is checked through this
        /// form's own resetCursor flag, not the target's, so a wait started by the main-form
        /// methods is cleared by the next main-form or local status call made from the same form.
        /// </summary>
        private void StatusBase(string message, BaseIIForm tempForm)
        {
            try
            {
                if (tempForm == null)
                {
                    tempForm = this;
                }
                if (resetCursor == true)
                {
                    Cursor.Current = Cursors.Default;
                    resetCursor = false;
                }
                tempForm.baseStatus.Caption = message;
                tempForm.baseStatus.Refresh();
            }catch(Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        private void StatusBaseWait(string message, BaseIIForm tempForm)
        {
            try
            {
                if (tempForm == null)
                {
                    tempForm = this;
                }
                StatusBase(message, tempForm);
                // StatusBase runs first, which clears any pending wait cursor; a new wait cursor
                // is then set only for a non-null, non-empty message. So StatusWait("") just
                // blanks the caption.
                if ((message != null) && (message != ""))
                {
                    resetCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                }
            }catch(Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        private void StatusBaseClose(BaseIIForm tempForm)
        {
            if (tempForm == null)
            {
                tempForm = this;
            }
            // The caption is cleared by writing a single space. Because StatusBase runs, a pending
            // wait cursor is also put back to the default.
            StatusBase(" ", tempForm);
        }


        /// <summary>
        /// Sets the Status Message in form. 
        /// </summary>
        /// <param name="message">Required—Status message.</param>
        public void StatusMessage(string message)
        {
            StatusBase(message, this);
        }

        /// <summary>
        /// Sets a wait Cursor and sets status message. 
        /// </summary>
        /// <param name="message">Required—Status message.</param>
        public void StatusWait(string message)
        {
            StatusBaseWait(message, this);
        }

        /// <summary>
        /// Returns cursor to normal operation.
        /// </summary>
        public void StatusClose()
        {
            StatusBaseClose(this);
        }

        /// <summary>
        /// Sets the Status Message in main form. 
        /// </summary>
        /// <param name="message">Required—Status message.</param>
        public void StatusMainMessage(string message)
        {
            // A null from GetMDIForm makes StatusBase fall back to this form. A non-null MDI form
            // that is not a BaseIIForm throws InvalidCastException here, outside any try, so the
            // exception reaches the caller. The two main-form methods below do the same.
            BaseIIForm tempForm = (BaseIIForm)(DALROTIXFormControl.GetMDIForm());
            StatusBase(message, tempForm);
        }

        /// <summary>
        /// Sets a wait Cursor and sets status message. 
        /// </summary>
        /// <param name="message">Required—Status message.</param>
        public void StatusMainWait(string message)
        {
            BaseIIForm tempForm = (BaseIIForm)(DALROTIXFormControl.GetMDIForm());
            StatusBaseWait(message, tempForm);
        }

        /// <summary>
        /// Returns cursor to normal operation in main form.
        /// </summary>
        public void StatusMainClose()
        {
            BaseIIForm tempForm = (BaseIIForm)(DALROTIXFormControl.GetMDIForm());
            StatusBaseClose(tempForm);
        }

        /// <summary>
        /// Sets the information on how to use the form
        /// </summary>
        public string[] InfoMessage
        {
            set
            {
                // There is no getter. Setting the lines also makes the "?" button visible; it is
                // hidden until then.
                infobuttonMessage = value;
                basebarInfo.Visibility = BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// Handles "?" button pressed
        /// </summary>
        private void basebarInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            StringBuilder temp = new StringBuilder();
            // Each line is followed by a newline, so {"A","B"} is shown as "A", newline, "B",
            // newline.
            foreach (string message in infobuttonMessage)
            {
                temp.AppendFormat("{0}{1}", message, Environment.NewLine);
            }
            XtraMessageBox.Show(temp.ToString(), "How to use this form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Trap the keystroke
        /// </summary>
        private void BaseIIForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the focused control. KeyData includes
            // modifier keys, so only a bare Enter matches; Shift+Enter does not. Handled stops the
            // control from also acting on the key.
            if (e.KeyData == Keys.Enter)
            {
                e.Handled = true;
                // Focus moves forward to the next tab stop, looks inside nested containers, and
                // wraps from the last control back to the first.
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        #region Local Variables Do Not Use

        /// <summary>
        /// Logic To support XtraForms
        /// </summary>
        private ParmletWindow[] baseParmlet;
        /// <summary>
        /// Direction of the progress bounce, either +1 or -1, changed by ProgBarStep at either end
        /// of the range.
        /// </summary>
        private int progBarIncrement;
        /// <summary>
        /// Upper limit of the bounce, always at least 1 once ProgBarStart has run.
        /// </summary>
        private int progBarMaximum;
        /// <summary>
        /// Lines shown by the "?" button, one per row.
        /// </summary>
        private string[] infobuttonMessage;
        /// <summary>
        /// True while a wait cursor set by StatusBaseWait still has to be reset by the next
        /// StatusBase call.
        /// </summary>
        private bool resetCursor;

        #endregion

        #region Controls Do Not Modify
        //
        // Required designer variable.
        //
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList BaseFormImageList;
        public BarManager BaseFormBarManager;
        public Bar sbarStatus;
        private DevExpress.XtraBars.BarButtonItem basebarInfo;
        private DevExpress.XtraBars.BarEditItem baseBarProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar baseEditBarProgress;
        private DevExpress.XtraBars.BarSubItem baseParmMenu;
        private DevExpress.XtraBars.BarButtonItem BaseParmMenuSave;
        private DevExpress.XtraBars.BarButtonItem BaseParmMenuReset;
        /// <summary>
        /// Protected so derived forms can reach the Activities menu directly.
        /// </summary>
        protected DevExpress.XtraBars.BarSubItem baseActivityMenu;
        private DevExpress.XtraBars.BarButtonItem baseActivityMenuPrint;
        private DevExpress.XtraBars.BarButtonItem baseActivityMenuExcel;
        private BarButtonItem baseStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        /// <summary>
        /// Protected so derived forms such as Waiting can call SetShowHelp on their own form.
        /// </summary>
        protected System.Windows.Forms.HelpProvider helpBaseForm;
        protected DXErrorProvider dxErrorProviderBase;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnNode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnValue;
        /// <summary>
        /// Created hidden and docked on the right, with Node and Value columns bound by field name.
        /// </summary>
        protected DevExpress.XtraTreeList.TreeList XMLTreeListDisplay;
                
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseIIForm));
            this.BaseFormImageList = new System.Windows.Forms.ImageList();
            this.BaseFormBarManager = new DevExpress.XtraBars.BarManager();
            this.sbarStatus = new DevExpress.XtraBars.Bar();
            this.basebarInfo = new DevExpress.XtraBars.BarButtonItem();
            this.baseBarProgress = new DevExpress.XtraBars.BarEditItem();
            this.baseEditBarProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.baseParmMenu = new DevExpress.XtraBars.BarSubItem();
            this.BaseParmMenuSave = new DevExpress.XtraBars.BarButtonItem();
            this.BaseParmMenuReset = new DevExpress.XtraBars.BarButtonItem();
            this.baseActivityMenu = new DevExpress.XtraBars.BarSubItem();
            this.baseActivityMenuPrint = new DevExpress.XtraBars.BarButtonItem();
            this.baseActivityMenuExcel = new DevExpress.XtraBars.BarButtonItem();
            this.baseStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.helpBaseForm = new System.Windows.Forms.HelpProvider();
            this.dxErrorProviderBase = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.XMLTreeListDisplay = new DevExpress.XtraTreeList.TreeList();
            this.tlColumnNode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColumnValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseEditBarProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormImageList
            // 
            this.BaseFormImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BaseFormImageList.ImageStream")));
            this.BaseFormImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.BaseFormImageList.Images.SetKeyName(0, "New.ico");
            this.BaseFormImageList.Images.SetKeyName(1, "Print.ico");
            this.BaseFormImageList.Images.SetKeyName(2, "Refresh.ico");
            this.BaseFormImageList.Images.SetKeyName(3, "Save.ico");
            this.BaseFormImageList.Images.SetKeyName(4, "Exit.ico");
            this.BaseFormImageList.Images.SetKeyName(5, "Search.ico");
            this.BaseFormImageList.Images.SetKeyName(6, "Cascade.ico");
            this.BaseFormImageList.Images.SetKeyName(7, "Tile.ico");
            this.BaseFormImageList.Images.SetKeyName(8, "Transform.ico");
            this.BaseFormImageList.Images.SetKeyName(9, "CopyN.ico");
            this.BaseFormImageList.Images.SetKeyName(10, "Customer.ico");
            this.BaseFormImageList.Images.SetKeyName(11, "PrintQ.ico");
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.sbarStatus});
            this.BaseFormBarManager.DockControls.Add(this.barDockControlTop);
            this.BaseFormBarManager.DockControls.Add(this.barDockControlBottom);
            this.BaseFormBarManager.DockControls.Add(this.barDockControlLeft);
            this.BaseFormBarManager.DockControls.Add(this.barDockControlRight);
            this.BaseFormBarManager.Form = this;
            this.BaseFormBarManager.Images = this.BaseFormImageList;
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.baseBarProgress,
            this.baseParmMenu,
            this.BaseParmMenuSave,
            this.BaseParmMenuReset,
            this.baseActivityMenu,
            this.baseActivityMenuPrint,
            this.baseActivityMenuExcel,
            this.basebarInfo,
            this.baseStatus});
            this.BaseFormBarManager.MaxItemId = 18;
            this.BaseFormBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.baseEditBarProgress,
            this.repositoryItemProgressBar1});
            this.BaseFormBarManager.StatusBar = this.sbarStatus;
            // 
            // sbarStatus
            // 
            this.sbarStatus.BarName = "Status Bar";
            this.sbarStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.sbarStatus.DockCol = 0;
            this.sbarStatus.DockRow = 0;
            this.sbarStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.sbarStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.basebarInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.baseBarProgress),
            new DevExpress.XtraBars.LinkPersistInfo(this.baseParmMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.baseActivityMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.baseStatus)});
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            this.sbarStatus.Text = "Status Bar";
            // 
            // basebarInfo
            // 
            this.basebarInfo.Caption = "basebarInfo";
            this.basebarInfo.Glyph = ((System.Drawing.Image)(resources.GetObject("basebarInfo.Glyph")));
            this.basebarInfo.Id = 8;
            this.basebarInfo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("basebarInfo.LargeGlyph")));
            this.basebarInfo.Name = "basebarInfo";
            this.basebarInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.basebarInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.basebarInfo_ItemClick);
            // 
            // baseBarProgress
            // 
            this.baseBarProgress.Caption = "baseBarProgress";
            this.baseBarProgress.Edit = this.baseEditBarProgress;
            this.baseBarProgress.Id = 1;
            this.baseBarProgress.Name = "baseBarProgress";
            this.baseBarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.baseBarProgress.Width = 100;
            // 
            // baseEditBarProgress
            // 
            this.baseEditBarProgress.AutoHeight = true;
            this.baseEditBarProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.baseEditBarProgress.Name = "baseEditBarProgress";
            // 
            // baseParmMenu
            // 
            this.baseParmMenu.Caption = "Layout";
            this.baseParmMenu.Id = 2;
            this.baseParmMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BaseParmMenuSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.BaseParmMenuReset)});
            this.baseParmMenu.Name = "baseParmMenu";
            this.baseParmMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // BaseParmMenuSave
            // 
            this.BaseParmMenuSave.Caption = "Save Layout";
            this.BaseParmMenuSave.Id = 3;
            this.BaseParmMenuSave.Name = "BaseParmMenuSave";
            this.BaseParmMenuSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BaseParmMenuSave_ItemClick);
            // 
            // BaseParmMenuReset
            // 
            this.BaseParmMenuReset.Caption = "Reset";
            this.BaseParmMenuReset.Id = 4;
            this.BaseParmMenuReset.Name = "BaseParmMenuReset";
            this.BaseParmMenuReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BaseParmMenuReset_ItemClick);
            // 
            // baseActivityMenu
            // 
            this.baseActivityMenu.Caption = "Activities";
            this.baseActivityMenu.Id = 5;
            this.baseActivityMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.baseActivityMenuPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.baseActivityMenuExcel)});
            this.baseActivityMenu.Name = "baseActivityMenu";
            this.baseActivityMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // baseActivityMenuPrint
            // 
            this.baseActivityMenuPrint.Caption = "Print Grid";
            this.baseActivityMenuPrint.Id = 6;
            this.baseActivityMenuPrint.Name = "baseActivityMenuPrint";
            this.baseActivityMenuPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.baseActivityMenuPrint_ItemClick);
            // 
            // baseActivityMenuExcel
            // 
            this.baseActivityMenuExcel.Caption = "Export to Excel";
            this.baseActivityMenuExcel.Id = 7;
            this.baseActivityMenuExcel.Name = "baseActivityMenuExcel";
            this.baseActivityMenuExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.baseActivityMenuExcel_ItemClick);
            // 
            // baseStatus
            // 
            this.baseStatus.Id = 15;
            this.baseStatus.Name = "baseStatus";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(506, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 338);
            this.barDockControlBottom.Size = new System.Drawing.Size(506, 26);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 338);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(506, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 338);
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // dxErrorProviderBase
            // 
            this.dxErrorProviderBase.ContainerControl = this;
            // 
            // XMLTreeListDisplay
            // 
            this.XMLTreeListDisplay.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColumnNode,
            this.tlColumnValue});
            this.XMLTreeListDisplay.Dock = System.Windows.Forms.DockStyle.Right;
            this.XMLTreeListDisplay.Location = new System.Drawing.Point(228, 0);
            this.XMLTreeListDisplay.Name = "XMLTreeListDisplay";
            this.XMLTreeListDisplay.Size = new System.Drawing.Size(278, 338);
            this.XMLTreeListDisplay.TabIndex = 13;
            this.XMLTreeListDisplay.Visible = false;
            // 
            // tlColumnNode
            // 
            this.tlColumnNode.Caption = "Node";
            this.tlColumnNode.FieldName = "Node";
            this.tlColumnNode.Name = "tlColumnNode";
            this.tlColumnNode.Visible = true;
            this.tlColumnNode.VisibleIndex = 0;
            // 
            // tlColumnValue
            // 
            this.tlColumnValue.Caption = "Value";
            this.tlColumnValue.FieldName = "Value";
            this.tlColumnValue.Name = "tlColumnValue";
            this.tlColumnValue.Visible = true;
            this.tlColumnValue.VisibleIndex = 1;
            // 
            // BaseIIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 364);
            this.Controls.Add(this.XMLTreeListDisplay);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BaseIIForm";
            this.helpBaseForm.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.Text = "BaseIIForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseIIForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseEditBarProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base Dispose runs whether disposing is true or false.
            base.Dispose( disposing );
        }

        #endregion
    }

    /// <summary>
    /// Allows for a wait message
    /// </summary>
    public class Waiting : BaseIIForm
    {

        /// <summary>
        /// These fields are separate from the private fields of BaseIIForm with the same names;
        /// setting resetCursor here does not affect the base status logic.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private bool resetCursor;

        /// <summary>
        /// Required constructor
        /// </summary>
        public Waiting()
        {
            // The base parameterless constructor has already run, so the window is an MDI child
            // with the default help file before its own designer setup is applied.
            InitializeComponent();
            Init(null);
        }

        /// <summary>
        /// Required constructor
        /// </summary>
        public Waiting(string message)
        {
            InitializeComponent();
            Init(message);
        }

        /// <summary>
        /// Goes through the base help-file constructor, so the window is still an MDI child but
        /// uses the given help file.
        /// </summary>
        public Waiting(string message, string helpFileName)
            : base(helpFileName)
        {
            InitializeComponent();
            Init(message);
        }

        private void Init(string message)
        {
            // A null message keeps the designer title and the normal cursor. Any non-null message,
            // even an empty one, sets the wait cursor and a title; for example, "Load" gives "One
            // moment please ...   (Load)".
            if(message != null)
            {
                resetCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                this.Text = string.Format("One moment please ...   ({0})", message);
            }
        }

        #region Controls Do Not Modify

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // Waiting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(394, 0);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WaitingII";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "One Moment Please...";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaitingII_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void WaitingII_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The cursor is restored on close only when Init set the wait cursor.
            if (resetCursor == true)
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
