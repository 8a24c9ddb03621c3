/*
 * Lets the user pick the application's skin and writes each choice straight into the settings
 * object given to the public constructor. On load the list gets the current skin first when a skin
 * is in use, then "Standard", then every skin registered with the DevExpress skin manager except
 * the current one. A change of list selection and the OK button both run UpdateSelection, which
 * maps "Standard" or a blank entry to the XP appearance and any other entry to that skin. A
 * hidden, disabled checkbox and radio group map their state through setStyle and show it back
 * through displayStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
// used just for appearance forms
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace DALROTIX
{
    public class Appearance : BaseDialog
    {
        /// <summary>
        /// Read on load and written on every selection; it is set only by the public constructor.
        /// </summary>
        private DALROTIXParmUser parmApplication;
        private DevExpress.XtraEditors.CheckEdit cbWindowsXP;
        private DevExpress.XtraEditors.RadioGroup rgStyle;
        private DevExpress.XtraEditors.ListBoxControl lbSkins;

        #region Constructors

        /// <summary>
        /// inParm must not be null, because Load and every handler read it.
        /// </summary>
        public Appearance(DALROTIXParmUser inParm, string helpfilename)
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            helpBaseDialog.HelpNamespace = helpfilename;
            parmApplication = inParm;
        }
        /// <summary>
        /// Leaves parmApplication null, so Load would fail if this instance were shown.
        /// </summary>
        private Appearance()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbWindowsXP = new DevExpress.XtraEditors.CheckEdit();
            this.rgStyle = new DevExpress.XtraEditors.RadioGroup();
            this.lbSkins = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbWindowsXP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSkins)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 253);
            this.btnOK.Size = new System.Drawing.Size(73, 28);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbWindowsXP
            // 
            this.cbWindowsXP.Enabled = false;
            this.cbWindowsXP.Location = new System.Drawing.Point(185, 28);
            this.cbWindowsXP.Name = "cbWindowsXP";
            this.cbWindowsXP.Properties.Caption = "Use Windows XP Theme";
            this.cbWindowsXP.Size = new System.Drawing.Size(153, 19);
            this.cbWindowsXP.TabIndex = 2;
            this.cbWindowsXP.Visible = false;
            this.cbWindowsXP.CheckedChanged += new System.EventHandler(this.cbWindowsXP_CheckedChanged);
            // 
            // rgStyle
            // 
            this.rgStyle.Enabled = false;
            this.rgStyle.Location = new System.Drawing.Point(198, 56);
            this.rgStyle.Name = "rgStyle";
            this.rgStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Flat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Ultra Flat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "3D"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Office 2003"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Skin")});
            this.rgStyle.Size = new System.Drawing.Size(133, 119);
            this.rgStyle.TabIndex = 3;
            this.rgStyle.Visible = false;
            this.rgStyle.SelectedIndexChanged += new System.EventHandler(this.rgStyle_SelectedIndexChanged);
            // 
            // lbSkins
            // 
            this.lbSkins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSkins.Location = new System.Drawing.Point(13, 12);
            this.lbSkins.Name = "lbSkins";
            this.lbSkins.Size = new System.Drawing.Size(325, 235);
            this.lbSkins.TabIndex = 4;
            this.lbSkins.SelectedIndexChanged += new System.EventHandler(this.lbSkins_SelectedIndexChanged);
            // 
            // Appearance
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(350, 292);
            this.Controls.Add(this.lbSkins);
            this.Controls.Add(this.cbWindowsXP);
            this.Controls.Add(this.rgStyle);
            this.Name = "Appearance";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Appearance";
            this.Load += new System.EventHandler(this.Appearance_Load);
            this.Controls.SetChildIndex(this.rgStyle, 0);
            this.Controls.SetChildIndex(this.cbWindowsXP, 0);
            this.Controls.SetChildIndex(this.lbSkins, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cbWindowsXP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSkins)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void Appearance_Load(object sender, System.EventArgs e)
        {
            // Rebuilding from empty keeps a repeated Load from listing entries twice.
            lbSkins.Items.Clear();
            // add the current skin (if it is there)
            if (parmApplication.Appearance == enAppearance.Skin)
                lbSkins.Items.Add(parmApplication.Skin);
            // add standard
            lbSkins.Items.Add("Standard");
            // With appearance Skin and stored skin X the list reads X, Standard, then the other
            // registered skins; with any other appearance it reads Standard followed by every
            // registered skin.
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                // Skips the stored skin only while a skin is in use, so that name appears once, at
                // the top.
                if (parmApplication.Appearance != enAppearance.Skin || skin.SkinName != parmApplication.Skin)
                    lbSkins.Items.Add(skin.SkinName);
            }
        }

        private void cbWindowsXP_CheckedChanged(object sender, System.EventArgs e)
        {
            setStyle();
        }
        private void rgStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            setStyle();
        }
        /// <summary>
        /// Checking the box or moving the radio selection here raises the change events again,
        /// which call setStyle; the second pass sets values already in place, so the round ends
        /// there.
        /// </summary>
        private void displayStyle()
        {
            switch (parmApplication.Appearance)
            {
                case enAppearance.XP:
                {
                    cbWindowsXP.Checked = true;
                    rgStyle.Enabled = false;
                } break;
                default:
                {
                    cbWindowsXP.Checked = false;
                    rgStyle.Enabled = true;
                    // Indexes follow the radio items' order: Flat 0, Ultra Flat 1, 3D 2, Office
                    // 2003 3, Skin 4; any other value leaves the selection as it is.
                    switch (parmApplication.Appearance)
                    {
                        case enAppearance.Flat:
                            rgStyle.SelectedIndex = 0;
                            break;
                        case enAppearance.UltraFlat:
                            rgStyle.SelectedIndex = 1;
                            break;
                        case enAppearance.Style3D:
                            rgStyle.SelectedIndex = 2;
                            break;
                        case enAppearance.Office2003:
                            rgStyle.SelectedIndex = 3;
                            break;
                        case enAppearance.Skin:
                            rgStyle.SelectedIndex = 4;
                            break;
                    }
                } break;
            }
        }
        private void setStyle()
        {
            // The checkbox takes priority, and the radio index is then ignored.
            if (cbWindowsXP.Checked)
                    parmApplication.Appearance = enAppearance.XP;
            else
            {
                switch (rgStyle.SelectedIndex)
                {
                    case 0:
                        parmApplication.Appearance = enAppearance.Flat;
                        break;
                    case 1:
                        parmApplication.Appearance = enAppearance.UltraFlat;
                        break;
                    case 2:
                    // An index of -1 (nothing selected) or any out-of-range index is treated as
                    // 3D.
                    default:
                        parmApplication.Appearance = enAppearance.Style3D;
                        break;
                    case 3:
                        parmApplication.Appearance = enAppearance.Office2003;
                        break;
                    case 4:
                        parmApplication.Appearance = enAppearance.Skin;
                        // Choosing "Skin" here always stores this fixed skin name, replacing a
                        // skin picked in the list.
                        parmApplication.Skin = "Glass Oceans";
                         break;
                }
            }
            // Shows the stored value again; for example, checking XP disables the radio group.
            displayStyle();
        }

        private void UpdateSelection()
        {
            // The list holds only the strings added in Appearance_Load, so this is a skin name or
            // "Standard".
            string theSkin = (string)lbSkins.SelectedValue;
            if (theSkin == "Standard" || DALROTIXConvert.IsBlank(theSkin))
            {
                // The stored skin name is left unchanged, so it is still there if a skin is chosen
                // later.
                parmApplication.Appearance = enAppearance.XP;
            }
            else
            {
                parmApplication.Skin = theSkin;
                parmApplication.Appearance = enAppearance.Skin;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The list handler has already stored each change; OK applies the final selection once
            // more.
            UpdateSelection();
        }

        private void lbSkins_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateSelection();
        }

    }
}
