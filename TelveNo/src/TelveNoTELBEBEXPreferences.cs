/*
 * Shows a company's preference settings in a vertical grid and writes the edits back to the
 * parameter object when the dialog closes. The constructor that takes a session stores the
 * parameter and session that both Load and Closing read; the parameterless constructor does not
 * set them. Load fills each combo with custom-field choices built from the active session's
 * customer or item names, then sets each row to its stored value. Closing copies the row values
 * back, checks each custom-field choice with PrefFieldSetting, cancels the close at the first
 * rejected one, and saves only when all of them pass.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;
using DALROTIX.Quick;

namespace DALROTIX
{
  public partial class TelveNoTELBEBEXPreferences : BaseDialog
  {
    public TelveNoTELBEBEXPreferences()
    {
      InitializeComponent();
    }
    
    public TelveNoTELBEBEXPreferences(DALROTIX.Quick.Session inSession, TelveNoParm inParm, string inHelp)
      : base(inHelp)
    {
      InitializeComponent();
      companyParameter = inParm;
      localSession = inSession;
    }

    private void TelveNoPreferences_Load(object sender, System.EventArgs e)
		{
			try
			{
        lblCompany.Text = localSession.CompanyName;
        // The name lists are read from Session.ActiveSession, not from localSession.
        String[] customerList = QuickField.ListCustomerNames(Session.ActiveSession);
        String[] itemList = QuickField.ListItemNames(Session.ActiveSession);
        // Each combo gets its choices from CustomFieldList, built from the name list, the current
        // parameter and a field count; the row value is then set to the stored ParmValue so the
        // editor shows the saved choice.
        comboDevelopment.Items.AddRange(CCRQParmCommon.CustomFieldList(customerList, companyParameter.TELBEBEXDevelopment, CCRQParmCommon.NumberOfCustomerFields));
        enableDevelopment.Properties.Value = companyParameter.TELBEBEXDevelopment.ParmValue;

        comboSAFEID.Items.AddRange(CCRQParmCommon.CustomFieldList(customerList, companyParameter.SAFEID, CCRQParmCommon.NumberOfCustomerFields));
        enableSAFEID.Properties.Value = companyParameter.SAFEID.ParmValue;

        comboTELBEBEXJobID.Items.AddRange(CCRQParmCommon.CustomFieldList(customerList, companyParameter.TELBEBEXJobID, CCRQParmCommon.NumberOfCustomerFields));
        enableTELBEBEXJobID.Properties.Value = companyParameter.TELBEBEXJobID.ParmValue;
        comboTELBEBEXJobNo.Items.AddRange(CCRQParmCommon.CustomFieldList(customerList, companyParameter.TELBEBEXJobNo, CCRQParmCommon.NumberOfCustomerFields));
        enableTELBEBEXJobNo.Properties.Value = companyParameter.TELBEBEXJobNo.ParmValue;
        comboCustomerCode.Items.AddRange(CCRQParmCommon.CustomFieldList(customerList, companyParameter.CustomerCode, CCRQParmCommon.NumberOfCustomerFields));
        EnableCustomerCode.Properties.Value = companyParameter.CustomerCode.ParmValue;

        comboProductID.Items.AddRange(CCRQParmCommon.CustomFieldList(itemList, companyParameter.ProductID, CCRQParmCommon.NumberOfItemFields));
        selectProductID.Properties.Value = companyParameter.ProductID.ParmValue;
        // One parameter feeds two rows: Enabled drives the check box and ParmValue drives the
        // Product ID combo.
        enableItem.Properties.Value = companyParameter.ProductID.Enabled;

        enableCreditCard.Properties.Value = companyParameter.CreditCard.Enabled;
        enableTemplate.Properties.Value = companyParameter.Template.Value;

			}
      catch (Exception)
      {
        // Any exception while filling the grid closes the dialog.
        Close();
      }
    }

    private void TelveNoPreferences_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        // These casts expect the check box row to hold a bool; anything else throws into the catch
        // below.
        companyParameter.CreditCard.Enabled = (bool)enableCreditCard.Properties.Value;
        companyParameter.Template.Value = (string)enableTemplate.Properties.Value;
        // Fields are checked in grid order. A rejection cancels the close after CreditCard and
        // Template have already been assigned, but Save is not called.
        if (!companyParameter.PrefFieldSetting(enableDevelopment.Properties.Value,
          companyParameter.TELBEBEXDevelopment, enObjectType.otSOD_Customer))
        {
          e.Cancel = true;
          return ;
        }
        if (!companyParameter.PrefFieldSetting(enableSAFEID.Properties.Value,
          companyParameter.SAFEID, enObjectType.otSOD_Customer))
        {
          e.Cancel = true;
          return ;
        }
        if (!companyParameter.PrefFieldSetting(enableTELBEBEXJobID.Properties.Value,
          companyParameter.TELBEBEXJobID, enObjectType.otSOD_Customer))
        {
          e.Cancel = true;
          return ;
        }
        if (!companyParameter.PrefFieldSetting(enableTELBEBEXJobNo.Properties.Value,
          companyParameter.TELBEBEXJobNo, enObjectType.otSOD_Customer))
        {
          e.Cancel = true;
          return ;
        }
        if (!companyParameter.PrefFieldSetting(EnableCustomerCode.Properties.Value,
          companyParameter.CustomerCode, enObjectType.otSOD_Customer))
        {
          e.Cancel = true;
          return ;
        }
        companyParameter.ProductID.Enabled = (bool)enableItem.Properties.Value;
        // Product ID is checked only when translation is enabled; otherwise the combo's value is
        // not checked.
        if (companyParameter.ProductID.Enabled &&
          !companyParameter.PrefFieldSetting(selectProductID.Properties.Value,
            companyParameter.ProductID, enObjectType.otSOD_Item))
        {
          e.Cancel = true;
          return ;
        }
        // Reached only when every check above passed.
        companyParameter.Save();
        }
      catch (Exception ex)
      {
        // The exception is only logged: Cancel stays unset, so the dialog closes without saving.
        DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
      }
    }
  }
}
