// Stand-in for DevExpress (Utils: tool tips, appearance, formats), written for this project.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Base for option holders that tell their owner when a value changes.</summary>
    public abstract class NotifyingOptions
    {
        internal Action Changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke();
        }
    }

    /// <summary>A list that tells its owner when items are added or removed.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action Changed;
        private bool addingRange;

        /// <summary>Adds through InsertItem, so subclasses see each item, and tells the owner once.</summary>
        public void AddRange(IEnumerable<T> items)
        {
            addingRange = true;
            try
            {
                foreach (T item in items)
                    Add(item);
            }
            finally
            {
                addingRange = false;
            }
            Changed?.Invoke();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (!addingRange)
                Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class FormatInfo : NotifyingOptions
    {
        private FormatType formatType;
        private string formatString = "";

        public FormatType FormatType { get => formatType; set => Set(ref formatType, value); }
        public string FormatString { get => formatString; set => Set(ref formatString, value ?? ""); }

        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            // FormatType is ignored here, so a non-empty FormatString applies to any formattable
            // value; DevExpress applies it only when FormatType is not None.
            if (formatString.Length > 0 && value is IFormattable formattable)
                return formattable.ToString(formatString, null);
            return value.ToString();
        }
    }

    public class TextOptions : NotifyingOptions
    {
        private HorzAlignment hAlignment;
        private WordWrap wordWrap;

        public HorzAlignment HAlignment { get => hAlignment; set => Set(ref hAlignment, value); }
        public WordWrap WordWrap { get => wordWrap; set => Set(ref wordWrap, value); }
    }

    public class AppearanceOptions : NotifyingOptions
    {
        private bool useFont;
        private bool useTextOptions;
        private bool useBackColor;

        public bool UseFont { get => useFont; set => Set(ref useFont, value); }
        public bool UseTextOptions { get => useTextOptions; set => Set(ref useTextOptions, value); }
        public bool UseBackColor { get => useBackColor; set => Set(ref useBackColor, value); }
    }

    public class AppearanceObject : NotifyingOptions
    {
        private Font font;
        private Color backColor;

        public AppearanceObject()
        {
            Options.Changed = () => Changed?.Invoke();
            TextOptions.Changed = () => Changed?.Invoke();
        }

        public Font Font { get => font; set => Set(ref font, value); }
        public Color BackColor { get => backColor; set => Set(ref backColor, value); }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; } = "";
        public int LeftIndent { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem { }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        /// <summary>
        /// AllowHtmlText and item LeftIndent are never read in this stub, and ToString joins the
        /// texts as plain lines, whereas DevExpress can render HTML tags in them.
        /// </summary>
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;

        public override string ToString() =>
            string.Join(Environment.NewLine, Items.Select(i => i.Text).Where(t => !string.IsNullOrEmpty(t)));
    }

    /// <summary>Shows tool-tip text for any control through one shared WinForms tool tip.</summary>
    internal static class ToolTips
    {
        private static readonly ToolTip shared = new ToolTip();

        public static void Set(Control control, string text) => shared.SetToolTip(control, text ?? "");
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Marks a component that editors may use for their context menus.</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.Utils.Win
{
    internal static class NamespaceHolder { }
}

namespace DevExpress.Utils.Drawing
{
    internal static class NamespaceHolder { }
}
