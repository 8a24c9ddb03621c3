// Stand-in for DevExpress (XtraTreeList: tree list on a TreeView, one text line per node), written for this project.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// The tree does not read this, so nodes stay uneditable text lines; DevExpress allows
        /// editing cells when it is true.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsPrint
    {
        public bool PrintAllNodes { get; set; }
        public bool PrintImages { get; set; } = true;
        public bool PrintPreview { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowPreview { get; set; }
    }

    /// <summary>
    /// A tree whose nodes show the values of the visible columns on one line, separated by " | ".
    /// Nodes come from AppendNode or from a bound list (KeyFieldName / ParentFieldName); the preview
    /// field is shown as the node's tool tip.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize, IPrintableTable
    {
        private object dataSource;
        private IBindingList boundList;
        private bool reloadPending;

        public TreeList()
        {
            Columns.Changed = RefreshTexts;
            ShowNodeToolTips = true;
            HideSelection = false;
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string PreviewFieldName { get; set; } = "";
        /// <summary>
        /// Always true here; DevExpress reports true only when its printing library can be loaded.
        /// </summary>
        public bool IsPrintingAvailable => true;

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (boundList != null)
                    boundList.ListChanged -= BoundListChanged;
                dataSource = value;
                boundList = ListBindingHelper.GetList(value) as IBindingList;
                if (boundList != null)
                    boundList.ListChanged += BoundListChanged;
                LoadFromDataSource();
            }
        }

        public void BeginInit() { }

        public void EndInit() => LoadFromDataSource();

        public void BeginUnboundLoad() => BeginUpdate();

        public void EndUnboundLoad() => EndUpdate();

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(nodeData as object[] ?? new[] { nodeData });
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            node.ShowText(this);
            return node;
        }

        public void ShowPrintPreview() => TablePrinter.ShowPreview(this, null, false);

        /// <summary>
        /// Each page goes into the PDF as a picture, so its text cannot be selected or searched,
        /// unlike the text DevExpress writes.
        /// </summary>
        public void ExportToPdf(string filePath) => TableExport.ToPdf(((IPrintableTable)this).GetPrintTable(), filePath);

        public void SaveLayoutToXml(string xmlFile)
        {
            // Only each column's name, visible index and width are saved, in a layout of this
            // stub's own; DevExpress saves many more settings in its own serializer format.
            var root = new XElement("TreeListLayout");
            foreach (TreeListColumn column in Columns)
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name),
                    new XAttribute("VisibleIndex", column.VisibleIndex),
                    new XAttribute("Width", column.Width)));
            root.Save(xmlFile);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            foreach (XElement element in XElement.Load(xmlFile).Elements("Column"))
            {
                TreeListColumn column = Columns.FirstOrDefault(c => c.Name == (string)element.Attribute("Name"));
                if (column == null)
                    continue;
                column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                column.Width = (int)element.Attribute("Width");
            }
        }

        PrintTable IPrintableTable.GetPrintTable()
        {
            var shown = Columns.Shown().ToList();
            var table = new PrintTable { Headers = shown.Select(c => c.Caption).ToList() };
            void Add(TreeNodeCollection nodes, int level)
            {
                foreach (TreeListNode node in nodes.OfType<TreeListNode>())
                {
                    string[] cells = shown.Select(c => c.Format.Format(node.GetValue(c))).ToArray();
                    if (cells.Length > 0)
                        cells[0] = new string(' ', level * 3) + cells[0];
                    table.Rows.Add(cells);
                    if (node.IsExpanded || OptionsPrint.PrintAllNodes)
                        Add(node.Nodes, level + 1);
                }
            }
            Add(Nodes, 0);
            return table;
        }

        internal void RefreshTexts()
        {
            void Walk(TreeNodeCollection nodes)
            {
                foreach (TreeListNode node in nodes.OfType<TreeListNode>())
                {
                    node.ShowText(this);
                    Walk(node.Nodes);
                }
            }
            Walk(Nodes);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (reloadPending)
                LoadFromDataSource();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (reloadPending)
                return;
            reloadPending = true;
            if (IsHandleCreated)
                BeginInvoke((Action)LoadFromDataSource);
        }

        private void LoadFromDataSource()
        {
            reloadPending = false;
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            if (list == null)
                return;
            BeginUpdate();
            Nodes.Clear();
            var rows = list.Cast<object>().ToList();
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            object Field(object row, string name) => properties.Find(name, true)?.GetValue(row);
            var byKey = new Hashtable();
            foreach (object row in rows)
            {
                var node = new TreeListNode(row, Field);
                // The preview field always becomes the tool tip, whatever OptionsView.ShowPreview
                // says, while DevExpress draws it under the node only when ShowPreview is true.
                node.ToolTipText = Field(row, PreviewFieldName)?.ToString() ?? "";
                object key = Field(row, KeyFieldName);
                if (key != null && key != DBNull.Value && !byKey.ContainsKey(key))
                    byKey[key] = node;
            }
            foreach (object row in rows)
            {
                object key = Field(row, KeyFieldName);
                var node = key != null && byKey.ContainsKey(key) ? (TreeListNode)byKey[key] : null;
                if (node == null)
                    continue;
                object parentKey = Field(row, ParentFieldName);
                var parent = parentKey != null && byKey.ContainsKey(parentKey) ? (TreeListNode)byKey[parentKey] : null;
                (parent == null || parent == node ? Nodes : parent.Nodes).Add(node);
                node.ShowText(this);
            }
            EndUpdate();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        private readonly object[] values;
        private readonly object row;
        private readonly Func<object, string, object> field;

        internal TreeListNode(object[] values) { this.values = values; }

        internal TreeListNode(object row, Func<object, string, object> field)
        {
            this.row = row;
            this.field = field;
        }

        public TreeListNode ParentNode => Parent as TreeListNode;

        public object GetValue(TreeListColumn column)
        {
            if (field != null)
                return field(row, column.FieldName);
            int index = column.AbsoluteIndex;
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        /// <summary>A node is one line: line breaks in a value show as spaces.</summary>
        internal void ShowText(TreeList tree) =>
            Text = string.Join(" | ", tree.Columns.Shown().Select(c =>
                string.Join(" ", c.Format.Format(GetValue(c)).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))));
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumnCollection : NotifyingCollection<TreeListColumn>
    {
        internal System.Collections.Generic.IEnumerable<TreeListColumn> Shown() =>
            this.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex);

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }
    }

    public class TreeListColumn
    {
        private string caption = "";
        private string fieldName = "";
        private int visibleIndex = -1;

        public TreeListColumn()
        {
            Format.Changed = Refresh;
        }

        internal TreeListColumnCollection Owner;

        public string Name { get; set; } = "";
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public string Caption { get => caption; set { caption = value ?? ""; Refresh(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Refresh(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; Refresh(); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? (Owner?.Max(c => c.visibleIndex) ?? -1) + 1 : -1;
            }
        }

        internal int AbsoluteIndex => Owner?.IndexOf(this) ?? -1;

        private void Refresh() => Owner?.Changed?.Invoke();
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions { internal static class NamespaceHolder { } }
namespace DevExpress.XtraTreeList.Registrator { internal static class NamespaceHolder { } }
namespace DevExpress.XtraTreeList.Nodes.Operations { internal static class NamespaceHolder { } }
namespace DevExpress.XtraTreeList.Helpers { internal static class NamespaceHolder { } }
