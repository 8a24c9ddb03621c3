// Stand-in for DevExpress (XtraEditors: forms, buttons, labels and editors), written for this project.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    /// <summary>What all value editors share: a value and a notice when it changes.</summary>
    public interface BaseEdit
    {
        /// <summary>
        /// In DevExpress, BaseEdit is a control class that the editors derive from. In this stub it
        /// is an interface, so each editor below takes its behaviour from a WinForms control such
        /// as TextBox, CheckBox, ComboBox or DateTimePicker rather than from a shared DevExpress
        /// base.
        /// </summary>
        object EditValue { get; set; }

        event EventHandler EditValueChanged;
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance.Changed = ApplyAppearance;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Turning MDI off disposes the open MDI children first, as WinForms does on Windows (Mono fails on them).</summary>
        public new bool IsMdiContainer
        {
            get => base.IsMdiContainer;
            set
            {
                if (!value)
                    foreach (Form child in MdiChildren)
                        child.Dispose();
                base.IsMdiContainer = value;
            }
        }

        /// <summary>Closes the form even while a modal dialog disables it, as WinForms does on Windows (Mono ignores it then).</summary>
        public new void Close()
        {
            Enabled = true;
            base.Close();
        }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor)
                BackColor = Appearance.BackColor;
        }
    }

    /// <summary>
    /// DevExpress XtraMessageBox draws its own skinned dialog. Every overload here passes its
    /// arguments straight to the WinForms MessageBox, so the box has the plain system look.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton) =>
            MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }

    public class SimpleButton : Button
    {
        private SuperToolTip superTip;
        private string toolTip = "";

        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTips.Set(this, value?.ToString()); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        /// <summary>Mono's button draws no text under 23 pixels high; the caption is drawn here then.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ClientSize.Height < 23)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed = ApplyAppearance;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        private void ApplyAppearance()
        {
            if (Appearance.Font != null)
                Font = Appearance.Font;
            switch (Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: TextAlign = ContentAlignment.TopCenter; break;
                case HorzAlignment.Far: TextAlign = ContentAlignment.TopRight; break;
                default: TextAlign = ContentAlignment.TopLeft; break;
            }
        }
    }

    public class TextEdit : TextBox, BaseEdit
    {
        private readonly RepositoryItemTextEdit properties;
        private object editValue;
        private bool settingValue;
        private SuperToolTip superTip;
        private string toolTip = "";

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Changed = ApplyProperties;
        }

        public RepositoryItemTextEdit Properties => properties;
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTips.Set(this, value?.ToString()); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                settingValue = true;
                Text = properties.DisplayFormat.Format(value);
                settingValue = false;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>Raised after a Validating handler cancels; the error text is shown beside the editor.</summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingValue)
                return;
            editValue = Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            string error = "";
            if (e.Cancel)
            {
                var args = new InvalidValueExceptionEventArgs("Invalid value", EditValue);
                InvalidValue?.Invoke(this, args);
                error = args.ErrorText;
            }
            EditorErrors.Provider.SetError(this, error);
        }

        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            PasswordChar = properties.PasswordChar;
            if (properties.Appearance.Font != null)
                Font = properties.Appearance.Font;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }

        protected MemoEdit(RepositoryItemMemoEdit properties) : base(properties)
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    public class MemoExEdit : TextEdit
    {
        public MemoExEdit() : base(new RepositoryItemMemoExEdit())
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;
    }

    public class CheckEdit : CheckBox, BaseEdit
    {
        private SuperToolTip superTip;
        private string toolTip = "";

        public CheckEdit()
        {
            Properties.Changed = ApplyProperties;
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTips.Set(this, value?.ToString()); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        /// <summary>
        /// DevExpress compares EditValue with Properties.ValueChecked, ValueUnchecked and
        /// ValueGrayed, and can hold a null grayed state. Here only a boxed true checks the box,
        /// and every other value, null included, unchecks it.
        /// </summary>
        public object EditValue { get => Checked; set => Checked = value is bool b && b; }

        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            Text = Properties.Caption;
            AutoCheck = !Properties.ReadOnly;
        }
    }

    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        private object editValue;
        private bool settingValue;
        private SuperToolTip superTip;
        private string toolTip = "";

        public ComboBoxEdit()
        {
            Properties.Changed = ApplyProperties;
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTips.Set(this, value?.ToString()); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                settingValue = true;
                int index = value == null ? -1 : Items.IndexOf(value);
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                    Text = value?.ToString() ?? "";
                settingValue = false;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingValue)
                return;
            editValue = SelectedIndex >= 0 ? SelectedItem : Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard
                ? ComboBoxStyle.DropDown
                : ComboBoxStyle.DropDownList;
            settingValue = true;
            Items.Clear();
            Items.AddRange(Properties.Items.ToArray());
            int index = editValue == null ? -1 : Items.IndexOf(editValue);
            if (index >= 0)
                SelectedIndex = index;
            settingValue = false;
            if (Properties.Appearance.Font != null)
                Font = Properties.Appearance.Font;
        }
    }

    public class DateEdit : DateTimePicker, BaseEdit
    {
        private SuperToolTip superTip;
        private string toolTip = "";

        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            Properties.Changed = ApplyProperties;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTips.Set(this, value?.ToString()); } }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        public DateTime DateTime { get => Value; set => Value = Clamp(value); }

        public object EditValue
        {
            // DevExpress DateEdit can hold a null EditValue and then shows an empty box. Here the
            // getter always returns the picker's Value, and the setter ignores anything that is
            // not a DateTime, so assigning null leaves the shown date unchanged.
            get => Value;
            set
            {
                if (value is DateTime date)
                    Value = Clamp(date);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private DateTime Clamp(DateTime date)
        {
            if (date < MinDate)
                return MinDate;
            return date > MaxDate ? MaxDate : date;
        }

        private void ApplyProperties()
        {
            DateTime min = Properties.MinValue;
            MinDate = min < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : min;
        }
    }

    /// <summary>A set of radio buttons built from Properties.Items, stacked top to bottom.</summary>
    public class RadioGroup : Panel, BaseEdit
    {
        private object editValue;
        private bool settingValue;
        private SuperToolTip superTip;
        private string toolTip = "";

        public RadioGroup()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Properties.Changed = BuildButtons;
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SetToolTips(); } }
        public string ToolTip { get => toolTip; set { toolTip = value; SetToolTips(); } }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                    if (((RadioButton)Controls[i]).Checked)
                        return i;
                return -1;
            }
            set
            {
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
            }
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                settingValue = true;
                editValue = value;
                SelectedIndex = Properties.Items.ToList().FindIndex(item => Equals(item.Value, value));
                settingValue = false;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutButtons();
        }

        private void BuildButtons()
        {
            int selected = SelectedIndex;
            Controls.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, Tag = item, AutoCheck = !Properties.ReadOnly };
                button.CheckedChanged += ButtonCheckedChanged;
                Controls.Add(button);
            }
            if (editValue != null)
                selected = Properties.Items.ToList().FindIndex(item => Equals(item.Value, editValue));
            SelectedIndex = selected;
            LayoutButtons();
            SetToolTips();
        }

        private void LayoutButtons()
        {
            if (Controls.Count == 0)
                return;
            // As DevExpress, items too low for their text (under 17 pixels) go side by side.
            int fit = Math.Max(ClientSize.Height / 17, 1);
            int columns = (Controls.Count + fit - 1) / fit;
            int rows = (Controls.Count + columns - 1) / columns;
            int height = Math.Max(ClientSize.Height / rows, 1);
            int width = Math.Max((ClientSize.Width - 8) / columns, 1);
            for (int i = 0; i < Controls.Count; i++)
                Controls[i].SetBounds(6 + i % columns * width, i / columns * height, width, height);
        }

        private void SetToolTips()
        {
            string text = superTip != null ? superTip.ToString() : toolTip;
            ToolTips.Set(this, text);
            foreach (Control button in Controls)
                ToolTips.Set(button, text);
        }

        private void ButtonCheckedChanged(object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            if (!button.Checked)
                return;
            if (!settingValue)
                editValue = ((RadioGroupItem)button.Tag).Value;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            if (!settingValue)
                EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private string caption = "";
        private bool showCaption = true;

        public void BeginInit() { }

        public void EndInit() { }

        public bool ShowCaption { get => showCaption; set { showCaption = value; base.Text = value ? caption : ""; } }

        public override string Text
        {
            get => caption;
            set
            {
                caption = value ?? "";
                base.Text = showCaption ? caption : "";
            }
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        /// <summary>Without a data source an item is its own value.</summary>
        public new object SelectedValue { get => DataSource == null ? SelectedItem : base.SelectedValue; set => base.SelectedValue = value; }

        /// <summary>The first item added is selected, as the list box does.</summary>
        public new ItemCollection Items => (ItemCollection)base.Items;

        protected override ObjectCollection CreateItemCollection() => new ItemCollection(this);

        public class ItemCollection : ObjectCollection
        {
            private readonly ListBox owner;

            public ItemCollection(ListBox owner) : base(owner) { this.owner = owner; }

            public new int Add(object item)
            {
                int index = base.Add(item);
                if (owner.SelectedIndex < 0)
                    owner.SelectedIndex = 0;
                return index;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties.Changed = ApplyProperties;
        }

        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public IDXMenuManager MenuManager { get; set; }

        private void ApplyProperties()
        {
            Minimum = Properties.Minimum;
            Maximum = Properties.Maximum;
            Step = Properties.Step;
        }
    }

    /// <summary>Shows Properties.Caption (or the value) as a link; clicking opens the value.</summary>
    public class HyperLinkEdit : LinkLabel, BaseEdit
    {
        private object editValue;

        public HyperLinkEdit()
        {
            Properties.Changed = ShowText;
        }

        public RepositoryItemHyperLinkEdit Properties { get; } = new RepositoryItemHyperLinkEdit();

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                ShowText();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            if (editValue != null)
                Process.Start(editValue.ToString());
        }

        private void ShowText() =>
            Text = string.IsNullOrEmpty(Properties.Caption) ? editValue?.ToString() ?? "" : Properties.Caption;
    }

    /// <summary>A drop-down list filled from Properties.DataSource; the value is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : ComboBox, BaseEdit
    {
        /// <summary>
        /// DevExpress LookUpEdit opens a popup that shows columns of the data source. This stub is
        /// a WinForms ComboBox in DropDownList style, so the list shows only the DisplayMember of
        /// each row.
        /// </summary>
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed = ApplyProperties;
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public object EditValue { get => SelectedValue; set => SelectedValue = value; }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            if (DataSource == Properties.DataSource && DisplayMember == Properties.DisplayMember
                && ValueMember == Properties.ValueMember)
                return;
            DisplayMember = Properties.DisplayMember;
            ValueMember = Properties.ValueMember;
            DataSource = Properties.DataSource;
        }
    }

    internal static class EditorErrors
    {
        public static readonly ErrorProvider Provider = new ErrorProvider();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// DevExpress DXErrorProvider is a component of its own rather than a WinForms ErrorProvider.
    /// Here it derives from ErrorProvider, and BeginInit and EndInit just forward to that base
    /// class's ISupportInitialize methods.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }

        public void BeginInit() => ((ISupportInitialize)this).BeginInit();

        public void EndInit() => ((ISupportInitialize)this).EndInit();
    }
}
