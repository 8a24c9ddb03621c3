/*
 * Starts the TelveNo Windows Forms application. It installs a UI-thread exception handler, sets up
 * the shared DALROTIXInfo and logger, and passes the arguments to Session before running the
 * TelveNoRoot form. An exception escaping setup is shown in a DALROTIXError dialog.
 */
using System;
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX
{
    class TelveNoProgram
    {
        [STAThread]
        static void Main(string[] args)
        {
            //generic thread exception handler
            CustomExceptionHandler ceh = new CustomExceptionHandler();
            // Registered before Application.Run so unhandled UI-thread exceptions reach ceh
            // instead of ending the message loop.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ceh.OnThreadException);

            try
            {
                DALROTIXInfo.CurrentInfo = new DALROTIXInfo("TelveNo.CHM");
                DALROTIXInfo.CurrentInfo.ApplicationSetup("Copyright © 2007-2015");
                DALROTIXInfo.CurrentLogger = new DALROTIXLogger();

                Session.CommandLine(args);


                Application.EnableVisualStyles();
                // Must run before any window is created, or Windows Forms throws.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new TelveNoRoot(args));
            }
            catch (System.Exception exc)
            {
                using (DALROTIXError ecc = new DALROTIXError(exc))
                {
                    ecc.ShowDialog();
                }
                // The logger is unset if the failure happened before it was created above.
                if (DALROTIXInfo.CurrentLogger != null)
                    DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
            }
        }
    }
}
