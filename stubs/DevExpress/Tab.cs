// Stand-in for DevExpress (XtraTab: tab control and pages on TabControl/TabPage), written for this project.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
    }

    public class XtraTabPage : TabPage
    {
        private TabControl hiddenFrom;
        private int hiddenIndex;

        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }

        /// <summary>Hiding a page takes it out of its tab control; showing it puts it back in its old place.</summary>
        public bool PageVisible
        {
            get => hiddenFrom == null;
            set
            {
                if (!value && hiddenFrom == null && Parent is TabControl owner)
                {
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(System.Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
