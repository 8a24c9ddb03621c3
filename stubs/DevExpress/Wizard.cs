// Stand-in for DevExpress (XtraWizard: wizard pages with Back, Next, Finish and Cancel), written for this project.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardPageValidatingEventArgs : EventArgs
    {
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    public class BaseWizardPage : Panel
    {
        /// <summary>Raised when Next or Finish is pressed on this page; set Valid to false to stay.</summary>
        public event WizardPageValidatingEventHandler PageValidating;

        /// <summary>Raised after the page is left forward, or finished.</summary>
        public event EventHandler PageCommit;

        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; (Parent as WizardControl)?.ShowPage(); } }

        internal bool Validate(out string errorText)
        {
            var args = new WizardPageValidatingEventArgs();
            PageValidating?.Invoke(this, args);
            errorText = args.ErrorText;
            return args.Valid;
        }

        internal void Commit() => PageCommit?.Invoke(this, EventArgs.Empty);
    }

    public class WizardPage : BaseWizardPage { }

    public class WelcomeWizardPage : BaseWizardPage { }

    public class CompletionWizardPage : BaseWizardPage { }

    /// <summary>
    /// Shows one page at a time under a title, with Back, Next (Finish on the last page) and Cancel.
    /// Finish closes the form with OK, Cancel closes it with Cancel.
    /// </summary>
    public class WizardControl : ContainerControl, ISupportInitialize
    {
        private const int HeaderHeight = 48;
        private const int ButtonBarHeight = 44;
        private readonly Label title = new Label { Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f, FontStyle.Bold) };
        private readonly Panel buttonBar = new Panel();
        private readonly Button back = new Button { Text = "< Back" };
        private readonly Button next = new Button { Text = "Next >" };
        private readonly Button cancel = new Button { Text = "Cancel" };
        private int current;

        public void BeginInit() { }

        public void EndInit() { }

        public WizardControl()
        {
            // Fills its form, as DevExpress's does (the designer does not write the default Dock).
            Dock = DockStyle.Fill;
            buttonBar.Controls.AddRange(new Control[] { back, next, cancel });
            Controls.Add(title);
            Controls.Add(buttonBar);
            back.Click += (s, e) => Move(-1);
            next.Click += (s, e) => Forward();
            cancel.Click += (s, e) => CloseForm(DialogResult.Cancel);
            Pages.Changed = ShowPage;
        }

        public NotifyingCollection<BaseWizardPage> Pages { get; } = new NotifyingCollection<BaseWizardPage>();
        public WizardStyle WizardStyle { get; set; }

        public BaseWizardPage SelectedPage
        {
            get => current < Pages.Count ? Pages[current] : null;
            set
            {
                int index = Pages.IndexOf(value);
                if (index >= 0)
                {
                    current = index;
                    ShowPage();
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage)
                ShowPage();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = ClientSize.Width;
            int height = ClientSize.Height;
            title.SetBounds(12, 12, Math.Max(width - 24, 1), HeaderHeight - 12);
            buttonBar.SetBounds(0, Math.Max(height - ButtonBarHeight, 0), width, ButtonBarHeight);
            cancel.SetBounds(width - 87, 10, 75, 23);
            next.SetBounds(width - 172, 10, 75, 23);
            back.SetBounds(width - 252, 10, 75, 23);
            foreach (BaseWizardPage page in Controls.OfType<BaseWizardPage>())
                page.SetBounds(0, HeaderHeight, width, Math.Max(height - HeaderHeight - ButtonBarHeight, 1));
        }

        internal void ShowPage()
        {
            BaseWizardPage selected = SelectedPage;
            foreach (BaseWizardPage page in Controls.OfType<BaseWizardPage>())
                page.Visible = page == selected;
            title.Text = selected?.Text ?? "";
            back.Enabled = current > 0;
            next.Text = current >= Pages.Count - 1 ? "Finish" : "Next >";
            PerformLayout();
        }

        private void Forward()
        {
            BaseWizardPage page = SelectedPage;
            if (page == null)
                return;
            if (!page.Validate(out string errorText))
            {
                if (!string.IsNullOrEmpty(errorText))
                    MessageBox.Show(errorText, FindForm()?.Text ?? "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            page.Commit();
            if (current >= Pages.Count - 1)
                CloseForm(DialogResult.OK);
            else
                Move(1);
        }

        private void Move(int step)
        {
            current = Math.Max(0, Math.Min(Pages.Count - 1, current + step));
            ShowPage();
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null)
                return;
            form.DialogResult = result;
            form.Close();
        }
    }
}
