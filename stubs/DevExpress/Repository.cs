// Stand-in for DevExpress (XtraEditors.Repository: editor settings shared by editors, grid cells and bar items), written for this project.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor. The owning editor listens to Changed and applies them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal Action Changed;
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance.Changed = OnChanged;
        }

        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public void BeginInit() { }

        public void EndInit() { }

        protected void OnChanged() => Changed?.Invoke();
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;

        public MaskProperties Mask { get; } = new MaskProperties();
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.Changed = OnChanged;
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }

        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler Click;

        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);

        internal void RaiseButtonClick(object sender)
        {
            // The event always gets the first button, or a new one when there are none, whereas
            // DevExpress passes the button that was pressed.
            EditorButton button = Buttons.Count > 0 ? Buttons[0] : new EditorButton();
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        public bool ShowIcon { get; set; } = true;
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.Changed = OnChanged;
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private DateTime minValue = DateTime.MinValue;

        public DateTime MinValue { get => minValue; set { minValue = value; OnChanged(); } }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";
        private string nullText = "";

        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; OnChanged(); } }
        public string NullText { get => nullText; set { nullText = value; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public SearchMode SearchMode { get; set; }

        /// <summary>Index in the data source of the row whose field equals the value, or -1.</summary>
        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            if (list == null)
                return -1;
            for (int i = 0; i < list.Count; i++)
            {
                object rowValue = TypeDescriptor.GetProperties(list[i])[fieldName]?.GetValue(list[i]);
                if (Equals(rowValue, value))
                    return i;
            }
            return -1;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public string Caption { get => caption; set { caption = value; OnChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items.Changed = OnChanged;
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 100;
        private int step = 10;

        public int Minimum { get => minimum; set { minimum = value; OnChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnChanged(); } }
        public int Step { get => step; set { step = value; OnChanged(); } }
        public bool PercentView { get; set; }
        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        private string caption = "";

        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public BorderStyles BorderStyle { get; set; }
    }
}
