/*
 * Starts the desktop application: it routes unhandled UI-thread exceptions to a handler, sets up
 * the shared application info and logger, and runs the root form until it closes.
 */
using System;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    class MELMELIAProgram
    {
        [STAThread]
        static void Main(string[] args)
        {
            CustomExceptionHandler ceh = new CustomExceptionHandler();
            // The handler is attached before Application.Run, so exceptions raised on the UI
            // thread while the form runs go to it rather than ending the program.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ceh.OnThreadException);

            try
            {
                DALROTIXInfo.CurrentInfo = new DALROTIXInfo("MELMELIA.CHM");
                DALROTIXInfo.CurrentInfo.ApplicationSetup("Copyright © 2006-2013");
                // The logger is created after the info setup, so a failure in the two lines above
                // happens while CurrentLogger may still be null.
                DALROTIXInfo.CurrentLogger = new DALROTIXLogger();

                // WinForms requires SetCompatibleTextRenderingDefault to be called before any
                // window is created, so these two calls stay ahead of Application.Run.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MELMELIARoot(args));
            }
            catch (Exception ex)
            {
                // Errors that escape setup or the root form are shown in an error dialog first and
                // then logged.
                using (DALROTIXError newError = new DALROTIXError(ex, new enErrorNotes[0]))
                {
                    newError.ShowDialog();
                }

                // Guards the case where the failure happened before the logger was assigned.
                if (DALROTIXInfo.CurrentLogger != null)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                }
            }
        }
    }
}
