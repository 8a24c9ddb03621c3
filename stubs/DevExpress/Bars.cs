// Stand-in for DevExpress (XtraBars: bar manager, bars and bar items on MenuStrip, ToolStrip and StatusStrip), written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Imitates the DevExpress bar classes with Windows Forms strips. Adding a bar to Bars,
    /// changing a bar's or sub-menu's links, or setting DockStyle, Form, MainMenu or StatusBar
    /// rebuilds every strip, except while BeginInit calls outnumber EndInit calls or no form is
    /// set. Each rebuild removes the old strips and forgets each item's links. It then asks every
    /// linked BarItem for a new ToolStripItem, and UpdateLink keeps that item in step with the
    /// item's caption, state, image and value.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, ToolStripItem link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        public ToolStripItem Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Where in a strip a link is made; decides which ToolStripItem stands for a bar item.</summary>
    internal enum LinkPlace { Menu, Toolbar }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// In this stub keyTip and mostRecentlyUsed are dropped, and Width is kept only when
        /// userDefines has the Width flag. DevExpress keeps a link's key tip and most-recently-used
        /// setting on the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup,
            bool mostRecentlyUsed, bool visible, int width) : this(item, beginGroup)
        {
            if ((userDefines & BarLinkUserDefines.Width) != 0)
                Width = width;
            Visible = visible;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; } = true;
        public int Width { get; }
    }

    public class LinksInfo : NotifyingCollection<LinkPersistInfo> { }

    /// <summary>
    /// These options are stored but read by nothing in this stub. In DevExpress they change how a
    /// bar is drawn and what the user may do with it; UseWholeRow, for one, stretches the bar over
    /// its whole dock row.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>Placeholder the designer docks on the form's edges; the strips are added to the form itself.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            Visible = false;
        }

        protected override void SetVisibleCore(bool value) => base.SetVisibleCore(false);
    }

    /// <summary>
    /// In this stub only DockStyle Bottom and the MainMenu and StatusBar roles shape a bar's strip.
    /// Left, Right, None and Standalone bars are all docked on top, and CanDockStyle, DockCol,
    /// DockRow, Offset and FloatLocation are ignored. DevExpress docks, orders and floats bars by
    /// these settings.
    /// </summary>
    public class Bar
    {
        private BarDockStyle dockStyle = BarDockStyle.Top;

        public Bar()
        {
            LinksPersistInfo.Changed = () => Manager?.Build();
        }

        internal BarManager Manager;

        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public BarDockStyle DockStyle { get => dockStyle; set { dockStyle = value; Manager?.Build(); } }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    /// <summary>
    /// Turns its bars into a MenuStrip (main menu), StatusStrip (status bar or bottom bars) and
    /// ToolStrips on the form. Strips are rebuilt after initialization and whenever bars or links change.
    /// </summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private Control form;
        private Bar mainMenu;
        private Bar statusBar;
        private int initLevel;

        public BarManager()
        {
            Bars.Changed = () =>
            {
                foreach (Bar bar in Bars)
                    bar.Manager = this;
                Build();
            };
            Items.Changed = () =>
            {
                foreach (BarItem item in Items)
                    item.Manager = this;
            };
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public NotifyingCollection<Bar> Bars { get; } = new NotifyingCollection<Bar>();
        public NotifyingCollection<BarItem> Items { get; } = new NotifyingCollection<BarItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ImageList Images { get; set; }
        public int MaxItemId { get; set; }

        public Control Form { get => form; set { form = value; Build(); } }
        public Bar MainMenu { get => mainMenu; set { mainMenu = value; Build(); } }
        public Bar StatusBar { get => statusBar; set { statusBar = value; Build(); } }

        public void BeginInit() => initLevel++;

        public void EndInit()
        {
            initLevel = Math.Max(initLevel - 1, 0);
            Build();
        }

        internal void Build()
        {
            if (initLevel > 0 || form == null)
                return;
            form.SuspendLayout();
            foreach (ToolStrip strip in strips)
            {
                form.Controls.Remove(strip);
                strip.Dispose();
            }
            strips.Clear();
            foreach (BarItem item in Items)
                item.ClearLinks();

            // Docking takes the last added control first, so the main menu is added last to sit on top.
            IEnumerable<Bar> ordered = Bars.Where(b => b != mainMenu).Concat(Bars.Where(b => b == mainMenu));
            foreach (Bar bar in ordered)
            {
                bool bottom = bar == statusBar || bar.DockStyle == BarDockStyle.Bottom;
                ToolStrip strip = bar == mainMenu ? new MenuStrip() : bottom ? new StatusStrip() : new ToolStrip();
                strip.Dock = bottom ? DockStyle.Bottom : DockStyle.Top;
                strip.Text = bar.Text;
                strip.ImageList = Images;
                AddLinks(strip.Items, bar.LinksPersistInfo, bar == mainMenu ? LinkPlace.Menu : LinkPlace.Toolbar);
                strips.Add(strip);
                form.Controls.Add(strip);
                if (bar == mainMenu && form is Form host)
                    host.MainMenuStrip = (MenuStrip)strip;
            }
            form.ResumeLayout(true);
        }

        internal static void AddLinks(ToolStripItemCollection target, LinksInfo links, LinkPlace place)
        {
            foreach (LinkPersistInfo info in links)
            {
                if (info.Item == null || !info.Visible)
                    continue;
                if (info.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                ToolStripItem link = info.Item.AddLink(place);
                if (info.Width > 0)
                    link.Width = info.Width;
                target.Add(link);
            }
        }
    }

    /// <summary>A command shown by one ToolStripItem per place it is linked; settings reach every link.</summary>
    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private Image glyph;
        private int imageIndex = -1;
        private string hint = "";
        private SuperToolTip superTip;

        internal BarManager Manager;

        public string Name { get; set; } = "";
        public int Id { get; set; }
        /// <summary>
        /// MergeOrder and LargeGlyph are kept but unused in this stub. DevExpress uses MergeOrder
        /// when the bars of MDI child forms are merged, and LargeGlyph where large images are
        /// shown.
        /// </summary>
        public int MergeOrder { get; set; }
        public Image LargeGlyph { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; UpdateLinks(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateLinks(); } }
        public Image Glyph { get => glyph; set { glyph = value; UpdateLinks(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; UpdateLinks(); } }
        public string Hint { get => hint; set { hint = value ?? ""; UpdateLinks(); } }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; UpdateLinks(); } }

        public event ItemClickEventHandler ItemClick;

        public void Refresh()
        {
            UpdateLinks();
            foreach (ToolStripItem link in links)
                link.Owner?.Update();
        }

        internal IEnumerable<ToolStripItem> Links => links;

        internal ToolStripItem AddLink(LinkPlace place)
        {
            ToolStripItem link = CreateLink(place);
            link.Click += (sender, e) => OnLinkClick((ToolStripItem)sender);
            links.Add(link);
            UpdateLink(link);
            return link;
        }

        internal void ClearLinks() => links.Clear();

        private protected abstract ToolStripItem CreateLink(LinkPlace place);

        protected virtual void OnLinkClick(ToolStripItem link) => RaiseItemClick(link);

        protected void RaiseItemClick(ToolStripItem link) =>
            ItemClick?.Invoke(Manager ?? (object)this, new ItemClickEventArgs(this, link));

        protected void UpdateLinks()
        {
            foreach (ToolStripItem link in links)
                UpdateLink(link);
        }

        protected virtual void UpdateLink(ToolStripItem link)
        {
            link.Text = caption;
            link.Enabled = enabled;
            link.Visible = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            link.ToolTipText = superTip != null ? superTip.ToString() : hint;
            if (glyph != null)
                link.Image = glyph;
            else if (imageIndex >= 0 && Manager?.Images != null && imageIndex < Manager.Images.Images.Count)
                link.Image = Manager.Images.Images[imageIndex];
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;
        private BarButtonStyle buttonStyle;

        public BarButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; UpdateLinks(); } }

        public bool Down
        {
            get => down;
            set
            {
                if (down == value)
                    return;
                down = value;
                UpdateLinks();
                DownChanged?.Invoke(Manager ?? (object)this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler DownChanged;

        private protected override ToolStripItem CreateLink(LinkPlace place) =>
            place == LinkPlace.Menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();

        protected override void OnLinkClick(ToolStripItem link)
        {
            if (buttonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.OnLinkClick(link);
        }

        protected override void UpdateLink(ToolStripItem link)
        {
            base.UpdateLink(link);
            bool shown = buttonStyle == BarButtonStyle.Check && down;
            if (link is ToolStripMenuItem menuItem)
                menuItem.Checked = shown;
            else if (link is ToolStripButton button)
                button.Checked = shown;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                UpdateLinks();
                CheckedChanged?.Invoke(Manager ?? (object)this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        private protected override ToolStripItem CreateLink(LinkPlace place) =>
            place == LinkPlace.Menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();

        protected override void OnLinkClick(ToolStripItem link)
        {
            Checked = !Checked;
            base.OnLinkClick(link);
        }

        protected override void UpdateLink(ToolStripItem link)
        {
            base.UpdateLink(link);
            if (link is ToolStripMenuItem menuItem)
                menuItem.Checked = isChecked;
            else if (link is ToolStripButton button)
                button.Checked = isChecked;
        }
    }

    /// <summary>A sub-menu; its links are rebuilt each time it opens.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo.Changed = () => Manager?.Build();
        }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public event EventHandler Popup;

        private protected override ToolStripItem CreateLink(LinkPlace place)
        {
            ToolStripDropDownItem link = place == LinkPlace.Menu
                ? new ToolStripMenuItem()
                : (ToolStripDropDownItem)new ToolStripDropDownButton();
            BarManager.AddLinks(link.DropDownItems, LinksPersistInfo, LinkPlace.Menu);
            link.DropDownOpening += (sender, e) => Popup?.Invoke(this, EventArgs.Empty);
            return link;
        }

        protected override void OnLinkClick(ToolStripItem link) { }
    }

    /// <summary>Lists the MDI child windows of the manager's form and activates the one chosen.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        private protected override ToolStripItem CreateLink(LinkPlace place)
        {
            var link = new ToolStripMenuItem();
            link.DropDownItems.Add(new ToolStripMenuItem());
            link.DropDownOpening += (sender, e) =>
            {
                link.DropDownItems.Clear();
                if (!(Manager?.Form is Form host))
                    return;
                foreach (Form child in host.MdiChildren)
                {
                    var item = new ToolStripMenuItem(child.Text) { Checked = child == host.ActiveMdiChild };
                    item.Click += (s, a) => child.Activate();
                    link.DropDownItems.Add(item);
                }
            };
            return link;
        }

        protected override void OnLinkClick(ToolStripItem link) { }
    }

    /// <summary>An editor in a bar: a progress bar, combo box or text box, chosen by Edit.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int width = 100;
        private bool settingValue;

        public RepositoryItem Edit
        {
            get => edit;
            set
            {
                edit = value;
                if (value != null)
                    value.Changed += UpdateLinks;
                Manager?.Build();
            }
        }

        public int Width { get => width; set { width = value; UpdateLinks(); } }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                UpdateLinks();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        private protected override ToolStripItem CreateLink(LinkPlace place)
        {
            switch (edit)
            {
                case RepositoryItemProgressBar _:
                    return new ToolStripProgressBar();
                case RepositoryItemComboBox combo:
                    var box = new ToolStripComboBox();
                    box.Items.AddRange(combo.Items.ToArray());
                    box.DropDownStyle = combo.TextEditStyle == XtraEditors.Controls.TextEditStyles.Standard
                        ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                    box.TextChanged += (sender, e) => TakeValue(box.SelectedIndex >= 0 ? box.SelectedItem : box.Text);
                    // Mono raises no TextChanged when an item of a drop-down list is picked.
                    box.SelectedIndexChanged += (sender, e) => { if (box.SelectedIndex >= 0) TakeValue(box.SelectedItem); };
                    return box;
                default:
                    var text = new ToolStripTextBox { AutoSize = false };
                    text.TextChanged += (sender, e) => TakeValue(text.Text);
                    return text;
            }
        }

        protected override void OnLinkClick(ToolStripItem link) { }

        protected override void UpdateLink(ToolStripItem link)
        {
            settingValue = true;
            base.UpdateLink(link);
            link.Width = width;
            switch (link)
            {
                case ToolStripProgressBar progress when edit is RepositoryItemProgressBar bar:
                    progress.Minimum = bar.Minimum;
                    progress.Maximum = bar.Maximum;
                    progress.Step = bar.Step;
                    int value = editValue is int i ? i : 0;
                    progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, value));
                    break;
                case ToolStripComboBox box:
                    int index = editValue == null ? -1 : box.Items.IndexOf(editValue);
                    if (index >= 0)
                        box.SelectedIndex = index;
                    else if (box.DropDownStyle != ComboBoxStyle.DropDownList)
                        box.Text = editValue?.ToString() ?? "";
                    break;
                case ToolStripTextBox text:
                    text.Text = edit?.DisplayFormat.Format(editValue) ?? editValue?.ToString() ?? "";
                    break;
            }
            settingValue = false;
        }

        private void TakeValue(object value)
        {
            if (settingValue)
                return;
            editValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
