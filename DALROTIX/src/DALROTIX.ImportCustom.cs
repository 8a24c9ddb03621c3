/*
 * Handles an unhandled UI-thread exception by showing it in an error dialog and logging it as
 * critical when a logger exists; if that handling throws, a plain message box is shown and the
 * application exits.
 */
namespace DALROTIX
{
    using DevExpress.XtraEditors;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public class CustomExceptionHandler
    {
        public void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                using (DALROTIXError error = new DALROTIXError(t.Exception, new enErrorNotes[0]))
                {
                    error.ShowDialog();
                }
                if (DALROTIXInfo.CurrentLogger != null)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(t.Exception.Message);
                }
            }
            catch (Exception exception)
            {
                try
                {
                    XtraMessageBox.Show(exception.Message, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    // Exit runs in finally, so the application closes even when the fallback
                    // message box throws.
                    Application.Exit();
                }
            }
        }
    }
}
