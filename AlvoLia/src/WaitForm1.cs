namespace DALROTIX
{
    /// <summary>
    /// The wait form the root shows while it sets up the company.
    /// </summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaitForm1
            // 
            this.Name = "WaitForm1";
            this.Text = "Please Wait";
            this.ResumeLayout(false);
        }
    }
}
