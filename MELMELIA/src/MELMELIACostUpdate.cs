/*
 * Runs a bill-of-materials cost rollup from a dialog. After loading the assembly and item lists,
 * it explodes every assembly into LowLevelExplosion's shared static dictionary and sorts the
 * entries by level. It then walks them from the highest level down, setting each assembly's
 * PurchaseCost to the sum of component quantity times item PurchaseCost. The shared static
 * Assembly.ListItems is set before the explosions and cleared in the finally block. Each run fills
 * three fresh result logs (costs, level codes, errors), which the view buttons show afterwards,
 * while read-only check boxes and text fields tick off each stage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DALROTIX.Quick;

namespace DALROTIX
{
  /// <summary>
  /// StatusWait, ProgBarStart, ProgBarStep, StatusClose, sbarStatus and helpBaseForm are used here
  /// unqualified and are not defined in this class, so they come from BaseDialogAdv.
  /// </summary>
  public class MELMELIACostUpdate : BaseDialogAdv
  {
    /// <summary>
    /// Supplies the current session, which Load checks for single-user mode and both list loaders
    /// use, and the application settings passed to each result log.
    /// </summary>
    MELMELIAParmCommon companyParm;
    /// <summary>
    /// The three result logs are replaced on every run and stay null until the first one; the view
    /// handlers below test for null before showing them.
    /// </summary>
    DALROTIXResult resultLowLevel;
    /// <summary>
    /// Created anew on each click and reset before loading starts; its Elapsed text fills each
    /// stage's text box and the final log row.
    /// </summary>
    DALROTIXTimer  processTimer;
    DALROTIXResult resultCost;
    DALROTIXResult resultError;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SimpleButton btnUpdateCost;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.CheckEdit chkAssyList;
    private DevExpress.XtraEditors.CheckEdit chkItemList;
    private DevExpress.XtraEditors.CheckEdit chkLowLevel;
    private DevExpress.XtraEditors.TextEdit txtAssyList;
    private DevExpress.XtraEditors.TextEdit txtItemList;
    private DevExpress.XtraEditors.TextEdit txtLowLevel;
    private DevExpress.XtraEditors.TextEdit txtSortLow;
    private DevExpress.XtraEditors.CheckEdit chkLowSort;
    private DevExpress.XtraEditors.TextEdit txtUpdateCost;
    private DevExpress.XtraEditors.CheckEdit chkUpdateCost;
    private DevExpress.XtraEditors.SimpleButton btnResult;
    private DevExpress.XtraEditors.SimpleButton btnLowCode;
    private DevExpress.XtraEditors.SimpleButton btnError;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.CheckEdit chkInactive;
    private DevExpress.XtraEditors.CheckEdit chkSkipAssy;

    /// <summary>
    /// Only keeps the caller's parameters; nothing is loaded until the update button is pressed.
    /// </summary>
    public MELMELIACostUpdate(MELMELIAParmCommon inParm)
    {
      InitializeComponent();

      companyParm = inParm;
    }

    /// <summary>
    /// Refuses to run outside single-user mode: it shows the stop message and closes the dialog
    /// before a run can be started.
    /// </summary>
    private void MELMELIACostUpdate_Load(object sender, EventArgs e)
    {
      if (!companyParm.CurrentSession.FileModeSingle)
      {
        DALROTIXError.Stop("You must be in Single User mode to use this feature.");
        Close();
      }
    }

    /// <summary>
    /// Runs the rollup in five stages inside the click handler, ticking a check box and writing
    /// elapsed time after each. The Refresh calls repaint the form, because the message loop cannot
    /// do so while this long handler runs.
    /// </summary>
    private void btnUpdateCost_Click(object sender, EventArgs e)
    {
      processTimer      = new DALROTIXTimer();
      // Starts true for each run and is shared by reference across all explosions below.
      bool startup      = true;

      try
      {
        // Clears the ticks, times and view buttons left by any earlier run, so a second click
        // starts from a blank panel.
        chkAssyList.Checked      = false;
        txtAssyList.Text         = "";
        chkItemList.Checked      = false;
        txtItemList.Text         = "";
        chkLowLevel.Checked      = false;
        txtLowLevel.Text         = "";
        chkLowSort.Checked       = false;
        txtSortLow.Text          = "";
        chkUpdateCost.Checked    = false;
        txtUpdateCost.Text       = "";
        btnError.Visible         = false;
        btnLowCode.Visible       = false;
        btnResult.Visible        = false;
        Refresh();

        double                                         costOriginal;
        SortedList<string, Assembly>                   listAssembly = new SortedList<string, Assembly>();
        Assembly                                       assembly     = new Assembly(companyParm.CurrentSession);

        resultError                                    = new DALROTIXResult  ("Result Errors",     "resulterror",  companyParm.ApplicationParm);
        resultLowLevel                                 = new DALROTIXResult  ("Lowlevel list",     "lowlevel",     companyParm.ApplicationParm);
        resultLowLevel.CommentHeading                  = "Low Code";
        resultCost                                     = new DALROTIXResult  ("Cost update list",  "costupdate",   companyParm.ApplicationParm);
        resultCost.CommentHeading                      = "New Cost";                                        
        resultCost.Option001Heading                    = "Prior Cost";
        
        processTimer.Reset();
        StatusWait                                     ("Loading assembly list");
        // Checked means skip: only active assemblies are loaded, so inactive ones get no new cost.
        if (chkSkipAssy.Checked)
        {
           listAssembly                                   = assembly.SortList(new Filter(enActiveStatus.ActiveStatus)); // without inactive assemblies
        }  
        else
        {
          listAssembly                                   = assembly.SortList(new Filter(enActiveStatus.All)); // with inactive assemblies
        }   
          
        chkAssyList.Checked                            = true;
        txtAssyList.Text                               = processTimer.Elapsed();
        Refresh                                        ();

        string                                         sortName;
        StatusWait                                     ("Loading item list");
        SortedList<string, Item>                       listItem = new SortedList<string, Item>();
        Item                                           item     = new Item(companyParm.CurrentSession);
        // Checked means skip, as with assemblies. An inactive component is then not found in
        // listItem during the cost stage, so it goes to the error log and adds nothing to its
        // parent's total.
        if (chkInactive.Checked)
        {
          listItem                                       = item.SortList(new Filter(enActiveStatus.ActiveStatus)); // without inactive items
        }  
        else
        {
          listItem                                       = item.SortList(new Filter(enActiveStatus.All)); // with inactive items
        }   
          
        chkItemList.Checked                            = true;
        txtItemList.Text                               = processTimer.Elapsed();
        Refresh                                        ();

        // Reset and the static item list are both set before the loop that explodes assemblies,
        // and dictLowLevel is read in the next stage.
        LowLevelExplosion.Reset                        ();
        Assembly.ListItems                             = listItem;                             // Set static varable now
        StatusWait                                     ("Building Low Level List");
        ProgBarStart                                   (listAssembly.Count);
        // Explodes each loaded assembly once, with one progress step per assembly.
        for (int index = 0; index < listAssembly.Count; index++)
        {
          Assembly theAssembly                         = listAssembly.Values[index];
          ProgBarStep                                  ();
          LowLevelExplosion explosion                  = new LowLevelExplosion(theAssembly);
          // The same startup variable is passed by ref to every explosion, so a change made
          // in one carries over to the next.
          explosion.Explode                            (false, 1.0, true, ref startup);
        }
        ProgBarEnd                                     ();
        chkLowLevel.Checked                            = true;
        txtLowLevel.Text                               = processTimer.Elapsed();
        Refresh                                        ();

        ProgBarStart                                   (LowLevelExplosion.dictLowLevel.Count);
        StatusWait                                     ("Updating low level codes");
        SortedList<string, LowLevel>                   listLowLevel = new SortedList<string,LowLevel>();
        foreach (KeyValuePair<string, LowLevel> item1 in LowLevelExplosion.dictLowLevel)
        {
          ProgBarStep                                  ();
          // The level is right-aligned in six characters so that string order follows numeric
          // order. Level 2 of Widget gives "     2Widget" and level 10 of Gadget gives "
          // 10Gadget", and the space sorts before '1'. SortedList.Add throws ArgumentException if
          // two entries format to the same key.
          sortName                                     = string.Format("{0,6:G}{1}", item1.Value.Level, item1.Value.FullName);
          listLowLevel.Add                             (sortName, item1.Value);
        }

        ProgBarEnd                                     ();
        chkLowSort.Checked                             = true;
        txtSortLow.Text                                = processTimer.Elapsed();
        Refresh                                        ();

        StatusWait                                     ("Updating costs");
        ProgBarStart                                   (listLowLevel.Count);

          // Walks the sorted list from the end, highest level first. Each new cost is also copied
          // into listItem, so an assembly handled later that has this one as a component reads its
          // fresh cost.
          for (int indexLowLevel = listLowLevel.Count - 1; indexLowLevel >= 0; indexLowLevel--)
          {
            LowLevel theLowLevel                       = listLowLevel.Values[indexLowLevel];
            ProgBarStep                                ();
            // Every entry is logged with its level, whether or not its assembly is found.
            resultLowLevel.Post                        (ENLogRequest.Log, theLowLevel.FullName, enResultStatus.Updated, theLowLevel.Level.ToString());
            Assembly assemblyBase                      = Assembly.ListFind(theLowLevel.FullName, listAssembly);
            // An entry whose name is not in listAssembly gets no cost and is posted to the error
            // log.
            if (assemblyBase != null)
            {
              costOriginal                             = assemblyBase.PurchaseCost;  // some assemblies are also in Item list
              
              if (assemblyBase.ComponentCount > 0)     // Nothing to do if none   
              {
                // Example: components 2 × 1.234567 and 3 × 0.5 give 3.969134, which is stored as
                // 3.96913 after rounding to five places.
                double total                           = 0;
                for (int index = 0; index < assemblyBase.ComponentCount; index++)
                {
                  BOMComponent component               = assemblyBase.AssemblyComponent(index);
                  Item         itemComponent           = Item.ListFind(component.FullName, listItem);
                  // A component missing from listItem adds nothing, yet the partial total is still
                  // stored as the assembly's cost.
                  if (itemComponent == null )
                  {
                    resultError.Post(ENLogRequest.Suppress, component.FullName, enResultStatus.Error, "Cannot find this item in BOM (Inactive?)");
                  }
                  else
                  {
                    // A found but inactive item, possible when chkInactive is off, is warned about
                    // and still counted in the total.
                    if (!itemComponent.IsActive )
                    {
                    resultError.Post(ENLogRequest.Log, assemblyBase.FullName, enResultStatus.Warning, itemComponent.FullName + " is inactive item in BOM");
                    }  
                    total                             += component.Quantity * itemComponent.PurchaseCost;
                  }
                }
                assemblyBase.PurchaseCost              = Math.Round(total, 5);
              }
              else
              {
                // With no components the cost is set to zero, which counts as a change whenever
                // the prior cost was not zero.
                assemblyBase.PurchaseCost              = 0;
              }

              item                                     = Item.ListFind(assemblyBase.FullName, listItem);  // also update in Item list
              if (item != null)
              {
                item.PurchaseCost                      = assemblyBase.PurchaseCost;
              }
               
              // This is an exact double comparison; when the costs are equal no Update call is
              // made, so unchanged assemblies are not written back.
              if (assemblyBase.PurchaseCost ==  costOriginal)
              {
                resultCost.Post                        (ENLogRequest.Log, theLowLevel.FullName, enResultStatus.Unchanged,  assemblyBase.PurchaseCost.ToString(), costOriginal.ToString());
              }
              else if (assemblyBase.Update(out string error))                 // Mark Updated
              {
                resultCost.Post                        (ENLogRequest.Log, theLowLevel.FullName, enResultStatus.Updated, assemblyBase.PurchaseCost.ToString(), costOriginal.ToString());
              }
              else
              {
                // A failed Update only logs its error text; the new cost stays in memory and in
                // listItem, so parents later in the loop still use it.
                resultError.Post                       (ENLogRequest.Suppress, theLowLevel.FullName, enResultStatus.Error, error);
              }
            }
			else
            {
              resultError.Post                         (ENLogRequest.Suppress, theLowLevel.FullName, enResultStatus.Error, "Cannot find this assembly (Inactive?)");
            }
          }
          chkUpdateCost.Checked                        = true;
          txtUpdateCost.Text                           = processTimer.Elapsed();
          btnResult.Visible                            = true;
          btnLowCode.Visible                           = true;
          // The error view appears only when something was posted to the error log; the cost and
          // level views always appear.
          if (resultError.HasResults)
          {
            btnError.Visible                           = true;
          }
          Refresh                                      ();

          // These warnings and the elapsed time are posted after all assembly rows, so they end
          // the cost log.
          if (chkInactive.Checked)
          {
            resultCost.Post                            (ENLogRequest.Log, "Inactive items not included", enResultStatus.Warning, "");
          }

          if (chkSkipAssy.Checked)
          {
            resultCost.Post                            (ENLogRequest.Log, "Inactive assembies not included", enResultStatus.Warning, "");
          }
          
          resultCost.Post                              (ENLogRequest.Log, "Elapsed time", enResultStatus.Info, processTimer.Elapsed());   //we put this last
      } // End try

      finally
      {
        // There is no catch, so an exception still passes through this block, which closes the
        // status and progress displays; stage ticks set before the failure stay set.
        StatusClose();
        ProgBarEnd();                                 // Just in case we closed the bar early
        // The static item list served this run only; left set, later explosions elsewhere in
        // the program would take their components from it and show its old quantities.
        Assembly.ListItems                             = null;

      }
    }

    /// <summary>
    /// The three view handlers show the log from the latest run; the null checks cover a click
    /// before any run, though the designer hides these buttons until then.
    /// </summary>
    private void btnResult_Click(object sender, EventArgs e)
    {
      if (resultCost != null)
      {
        resultCost.Show();
      }  
    }

    private void btnLowCode_Click(object sender, EventArgs e)
    {
      if (resultLowLevel != null)
      {
        resultLowLevel.Show();
      }  
    }

    private void btnError_Click(object sender, EventArgs e)
    {
      if (resultError != null)
      {
        resultError.Show();
      }
    }

    /// <summary>
    /// Frees the designer's components container, then lets the base dialog dispose its own parts.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Places and labels each control, makes the stage check boxes and time boxes read-only, hides
    /// the three view buttons, and wires the click handlers and the Load event.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELMELIACostUpdate));
      SuperToolTip     superToolTip2     = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
      ToolTipItem      toolTipItem2      = new ToolTipItem();
      SuperToolTip     superToolTip1     = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
      ToolTipItem      toolTipItem1      = new ToolTipItem();
      this.btnUpdateCost = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.chkAssyList   = new DevExpress.XtraEditors.CheckEdit();
      this.chkItemList   = new DevExpress.XtraEditors.CheckEdit();
      this.chkLowLevel   = new DevExpress.XtraEditors.CheckEdit();
      this.txtAssyList   = new DevExpress.XtraEditors.TextEdit();
      this.txtItemList   = new DevExpress.XtraEditors.TextEdit();
      this.txtLowLevel   = new DevExpress.XtraEditors.TextEdit();
      this.txtSortLow    = new DevExpress.XtraEditors.TextEdit();
      this.chkLowSort    = new DevExpress.XtraEditors.CheckEdit();
      this.txtUpdateCost = new DevExpress.XtraEditors.TextEdit();
      this.chkUpdateCost = new DevExpress.XtraEditors.CheckEdit();
      this.btnResult     = new DevExpress.XtraEditors.SimpleButton();
      this.btnLowCode    = new DevExpress.XtraEditors.SimpleButton();
      this.btnError      = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.chkInactive   = new DevExpress.XtraEditors.CheckEdit();
      this.chkSkipAssy   = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAssyList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkItemList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLowLevel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAssyList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtItemList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLowLevel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSortLow.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLowSort.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCost.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUpdateCost.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInactive.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipAssy.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // sbarStatus
      // 
      this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
      this.sbarStatus.OptionsBar.DrawDragBorder          = false;
      this.sbarStatus.OptionsBar.UseWholeRow             = true;
      // 
      // btnUpdateCost
      // 
      this.btnUpdateCost.Anchor   = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.btnUpdateCost.Location = new System.Drawing.Point(13, 232);
      this.btnUpdateCost.Name     = "btnUpdateCost";
      this.btnUpdateCost.Size     = new System.Drawing.Size(158, 42);
      this.btnUpdateCost.TabIndex = 4;
      this.btnUpdateCost.Text     = "Update Assembly Cost";
      this.btnUpdateCost.Click   += new EventHandler(this.btnUpdateCost_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Font            = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.AutoSizeMode               = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl1.Location                   = new System.Drawing.Point(13, 13);
      this.labelControl1.Name                       = "labelControl1";
      this.labelControl1.Size                       = new System.Drawing.Size(439, 54);
      this.labelControl1.TabIndex                   = 5;
      this.labelControl1.Text                       = "Use this function to update the \"cost\" value of your Inventory Assembly items to be the sum of the component costs. ";
      // 
      // labelControl2
      // 
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl2.Location     = new System.Drawing.Point(12, 81);
      this.labelControl2.Name         = "labelControl2";
      this.labelControl2.Size         = new System.Drawing.Size(439, 64);
      this.labelControl2.TabIndex     = 6;
      this.labelControl2.Text         = resources.GetString("labelControl2.Text");
      // 
      // labelControl3
      // 
      this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl3.Location     = new System.Drawing.Point(12, 162);
      this.labelControl3.Name         = "labelControl3";
      this.labelControl3.Size         = new System.Drawing.Size(439, 16);
      this.labelControl3.TabIndex     = 7;
      this.labelControl3.Text         = "o This may take a long time, be patient";
      // 
      // labelControl4
      // 
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl4.Location     = new System.Drawing.Point(12, 184);
      this.labelControl4.Name         = "labelControl4";
      this.labelControl4.Size         = new System.Drawing.Size(439, 16);
      this.labelControl4.TabIndex     = 10;
      this.labelControl4.Text         = "o This will work faster if you close your item list in QuickBooks";
      // 
      // chkAssyList
      // 
      this.chkAssyList.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.chkAssyList.Location            = new System.Drawing.Point(10, 283);
      this.chkAssyList.Name                = "chkAssyList";
      this.chkAssyList.Properties.Caption  = "Assembly List Loaded";
      this.chkAssyList.Properties.ReadOnly = true;
      this.chkAssyList.Size                = new System.Drawing.Size(160, 21);
      this.chkAssyList.TabIndex            = 11;
      // 
      // chkItemList
      // 
      this.chkItemList.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.chkItemList.Location            = new System.Drawing.Point(11, 310);
      this.chkItemList.Name                = "chkItemList";
      this.chkItemList.Properties.Caption  = "Item List Loaded";
      this.chkItemList.Properties.ReadOnly = true;
      this.chkItemList.Size                = new System.Drawing.Size(160, 21);
      this.chkItemList.TabIndex            = 12;
      // 
      // chkLowLevel
      // 
      this.chkLowLevel.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.chkLowLevel.Location            = new System.Drawing.Point(11, 337);
      this.chkLowLevel.Name                = "chkLowLevel";
      this.chkLowLevel.Properties.Caption  = "Low Level List Built";
      this.chkLowLevel.Properties.ReadOnly = true;
      this.chkLowLevel.Size                = new System.Drawing.Size(160, 21);
      this.chkLowLevel.TabIndex            = 13;
      // 
      // txtAssyList
      // 
      this.txtAssyList.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.txtAssyList.Location            = new System.Drawing.Point(176, 283);
      this.txtAssyList.Name                = "txtAssyList";
      this.txtAssyList.Properties.ReadOnly = true;
      this.txtAssyList.Size                = new System.Drawing.Size(240, 22);
      this.txtAssyList.TabIndex            = 14;
      // 
      // txtItemList
      // 
      this.txtItemList.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.txtItemList.Location            = new System.Drawing.Point(176, 310);
      this.txtItemList.Name                = "txtItemList";
      this.txtItemList.Properties.ReadOnly = true;
      this.txtItemList.Size                = new System.Drawing.Size(240, 22);
      this.txtItemList.TabIndex            = 15;
      // 
      // txtLowLevel
      // 
      this.txtLowLevel.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.txtLowLevel.Location            = new System.Drawing.Point(176, 337);
      this.txtLowLevel.Name                = "txtLowLevel";
      this.txtLowLevel.Properties.ReadOnly = true;
      this.txtLowLevel.Size                = new System.Drawing.Size(240, 22);
      this.txtLowLevel.TabIndex            = 16;
      // 
      // txtSortLow
      // 
      this.txtSortLow.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.txtSortLow.Location            = new System.Drawing.Point(176, 365);
      this.txtSortLow.Name                = "txtSortLow";
      this.txtSortLow.Properties.ReadOnly = true;
      this.txtSortLow.Size                = new System.Drawing.Size(240, 22);
      this.txtSortLow.TabIndex            = 18;
      // 
      // chkLowSort
      // 
      this.chkLowSort.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.chkLowSort.Location            = new System.Drawing.Point(11, 365);
      this.chkLowSort.Name                = "chkLowSort";
      this.chkLowSort.Properties.Caption  = "Sort Low Level List";
      this.chkLowSort.Properties.ReadOnly = true;
      this.chkLowSort.Size                = new System.Drawing.Size(160, 21);
      this.chkLowSort.TabIndex            = 17;
      // 
      // txtUpdateCost
      // 
      this.txtUpdateCost.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.txtUpdateCost.Location            = new System.Drawing.Point(176, 393);
      this.txtUpdateCost.Name                = "txtUpdateCost";
      this.txtUpdateCost.Properties.ReadOnly = true;
      this.txtUpdateCost.Size                = new System.Drawing.Size(240, 22);
      this.txtUpdateCost.TabIndex            = 20;
      // 
      // chkUpdateCost
      // 
      this.chkUpdateCost.Anchor              = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.chkUpdateCost.Location            = new System.Drawing.Point(11, 393);
      this.chkUpdateCost.Name                = "chkUpdateCost";
      this.chkUpdateCost.Properties.Caption  = "Update Completed";
      this.chkUpdateCost.Properties.ReadOnly = true;
      this.chkUpdateCost.Size                = new System.Drawing.Size(160, 21);
      this.chkUpdateCost.TabIndex            = 19;
      // 
      // btnResult
      // 
      this.btnResult.Anchor   = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.btnResult.Location = new System.Drawing.Point(13, 421);
      this.btnResult.Name     = "btnResult";
      this.btnResult.Size     = new System.Drawing.Size(145, 23);
      this.btnResult.TabIndex = 21;
      this.btnResult.Text     = "View Update Results";
      this.btnResult.Visible  = false;
      this.btnResult.Click   += new EventHandler(this.btnResult_Click);
      // 
      // btnLowCode
      // 
      this.btnLowCode.Anchor   = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.btnLowCode.Location = new System.Drawing.Point(164, 420);
      this.btnLowCode.Name     = "btnLowCode";
      this.btnLowCode.Size     = new System.Drawing.Size(145, 24);
      this.btnLowCode.TabIndex = 22;
      this.btnLowCode.Text     = "View Lowcode Log";
      this.btnLowCode.Visible  = false;
      this.btnLowCode.Click   += new EventHandler(this.btnLowCode_Click);
      // 
      // btnError
      // 
      this.btnError.Anchor   = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.btnError.Location = new System.Drawing.Point(315, 420);
      this.btnError.Name     = "btnError";
      this.btnError.Size     = new System.Drawing.Size(145, 24);
      this.btnError.TabIndex = 23;
      this.btnError.Text     = "View Error Log";
      this.btnError.Visible  = false;
      this.btnError.Click   += new EventHandler(this.btnError_Click);
      // 
      // labelControl5
      // 
      this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl5.Location     = new System.Drawing.Point(13, 206);
      this.labelControl5.Name         = "labelControl5";
      this.labelControl5.Size         = new System.Drawing.Size(439, 16);
      this.labelControl5.TabIndex     = 24;
      this.labelControl5.Text         = "o You may get better performance if you run from the server";
      // 
      // chkInactive
      // 
      this.chkInactive.Location           = new System.Drawing.Point(178, 232);
      this.chkInactive.Name               = "chkInactive";
      this.chkInactive.Properties.Caption = "Skip Inactive Items";
      this.chkInactive.Size               = new System.Drawing.Size(145, 21);
      toolTipTitleItem2.Text              = "Skip Inactive Items";
      toolTipItem2.LeftIndent             = 6;
      toolTipItem2.Text                   = resources.GetString("toolTipItem2.Text");
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.chkInactive.SuperTip           = superToolTip2;
      this.chkInactive.TabIndex           = 25;
      // 
      // chkSkipAssy
      // 
      this.chkSkipAssy.Location           = new System.Drawing.Point(178, 253);
      this.chkSkipAssy.Name               = "chkSkipAssy";
      this.chkSkipAssy.Properties.Caption = "Skip Inactive Assemblies";
      this.chkSkipAssy.Size               = new System.Drawing.Size(155, 21);
      toolTipTitleItem1.Text              = "Skip Inactive Assemblies";
      toolTipItem1.LeftIndent             = 6;
      toolTipItem1.Text                   = resources.GetString("toolTipItem1.Text");
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.chkSkipAssy.SuperTip           = superToolTip1;
      this.chkSkipAssy.TabIndex           = 26;
      // 
      // MELMELIACostUpdate
      // 
      this.ClientSize = new System.Drawing.Size(464, 498);
      this.Controls.Add(this.chkSkipAssy);
      this.Controls.Add(this.chkInactive);
      this.Controls.Add(this.labelControl5);
      this.Controls.Add(this.btnError);
      this.Controls.Add(this.btnLowCode);
      this.Controls.Add(this.btnResult);
      this.Controls.Add(this.txtUpdateCost);
      this.Controls.Add(this.chkUpdateCost);
      this.Controls.Add(this.txtSortLow);
      this.Controls.Add(this.chkLowSort);
      this.Controls.Add(this.txtLowLevel);
      this.Controls.Add(this.txtItemList);
      this.Controls.Add(this.txtAssyList);
      this.Controls.Add(this.chkLowLevel);
      this.Controls.Add(this.chkItemList);
      this.Controls.Add(this.chkAssyList);
      this.Controls.Add(this.labelControl4);
      this.Controls.Add(this.labelControl3);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.btnUpdateCost);
      this.Name = "MELMELIACostUpdate";
      this.helpBaseForm.SetShowHelp(this, true);
      this.Text  = "BOM Cost Rollup";
      this.Load += new EventHandler(this.MELMELIACostUpdate_Load);
      this.Controls.SetChildIndex(this.btnUpdateCost, 0);
      this.Controls.SetChildIndex(this.labelControl1, 0);
      this.Controls.SetChildIndex(this.labelControl2, 0);
      this.Controls.SetChildIndex(this.labelControl3, 0);
      this.Controls.SetChildIndex(this.labelControl4, 0);
      this.Controls.SetChildIndex(this.chkAssyList, 0);
      this.Controls.SetChildIndex(this.chkItemList, 0);
      this.Controls.SetChildIndex(this.chkLowLevel, 0);
      this.Controls.SetChildIndex(this.txtAssyList, 0);
      this.Controls.SetChildIndex(this.txtItemList, 0);
      this.Controls.SetChildIndex(this.txtLowLevel, 0);
      this.Controls.SetChildIndex(this.chkLowSort, 0);
      this.Controls.SetChildIndex(this.txtSortLow, 0);
      this.Controls.SetChildIndex(this.chkUpdateCost, 0);
      this.Controls.SetChildIndex(this.txtUpdateCost, 0);
      this.Controls.SetChildIndex(this.btnResult, 0);
      this.Controls.SetChildIndex(this.btnLowCode, 0);
      this.Controls.SetChildIndex(this.btnError, 0);
      this.Controls.SetChildIndex(this.labelControl5, 0);
      this.Controls.SetChildIndex(this.chkInactive, 0);
      this.Controls.SetChildIndex(this.chkSkipAssy, 0);
      ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkAssyList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkItemList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLowLevel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAssyList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtItemList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLowLevel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSortLow.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLowSort.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCost.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUpdateCost.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInactive.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipAssy.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
