/*
 * A DevExpress WaitForm laid out as a 246 by 73 client area titled Please Wait, whose overrides
 * pass captions, descriptions and commands unchanged to the base.
 */
using System;
using DevExpress.XtraWaitForm;

namespace DALROTIX
{
    /// <summary>
    /// The wait form the root shows while a company is set up.
    /// </summary>
    public partial class WaitForm1 : WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }

        #region Overrides

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        #endregion

        /// <summary>
        /// Has no members; ProcessCommand accepts any Enum and forwards it.
        /// </summary>
        public enum WaitFormCommand
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaitForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 73);
            this.Name = "WaitForm1";
            this.Text = "Please Wait";
            this.ResumeLayout(false);
        }
    }
}
