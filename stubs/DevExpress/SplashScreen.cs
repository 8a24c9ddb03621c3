// Stand-in for DevExpress (XtraSplashScreen and the wait form it shows), written for this project.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small borderless form showing a caption and a description while work goes on.</summary>
    public class WaitForm : XtraForm
    {
        private readonly Label text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string caption = "Please Wait";
        private string description = "Loading ...";

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(246, 73);
            Controls.Add(text);
            ShowText();
        }

        public virtual void SetCaption(string caption)
        {
            this.caption = caption;
            ShowText();
        }

        public virtual void SetDescription(string description)
        {
            this.description = description;
            ShowText();
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }

        private void ShowText() => text.Text = caption + Environment.NewLine + description;
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows an instance of the given wait form, modeless and centred on the parent form.</summary>
    public class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private readonly Type waitFormType;
        private Form waitForm;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored; DevExpress fades the form in and out when they are
        /// true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.waitFormType = waitFormType;
        }

        public void ShowWaitForm()
        {
            if (waitForm != null && !waitForm.IsDisposed)
                return;
            waitForm = (Form)Activator.CreateInstance(waitFormType);
            waitForm.StartPosition = FormStartPosition.Manual;
            Rectangle area = parentForm != null && parentForm.Visible
                ? parentForm.Bounds
                : Screen.PrimaryScreen.WorkingArea;
            waitForm.Location = new Point(area.Left + (area.Width - waitForm.Width) / 2,
                area.Top + (area.Height - waitForm.Height) / 2);
            if (parentForm != null && parentForm.Visible)
                waitForm.Show(parentForm);
            else
                waitForm.Show();
            // The form lives on the calling thread, not on its own thread as in DevExpress, so
            // Refresh paints it before the caller's work blocks painting.
            waitForm.Refresh();
        }

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm?.Dispose();
            waitForm = null;
        }
    }
}
