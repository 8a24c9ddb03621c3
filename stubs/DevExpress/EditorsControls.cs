// Stand-in for DevExpress (XtraEditors.Controls and Mask: editor buttons, items, event data), written for this project.
using System;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Plus, Minus }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }

    public class EditorButton
    {
        public EditorButton() { }

        public EditorButton(ButtonPredefines kind) { }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; } = "";
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        /// <summary>Adds the items of any collection, an ArrayList of names as well as an array.</summary>
        public void AddRange(System.Collections.ICollection items)
        {
            AddRange(System.Linq.Enumerable.Cast<object>(items));
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = visible;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo> { }

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }
        public object Value { get; }
        public bool Cancel { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class ButtonPressedEventArgs : CancelEventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
    }
}
