/*
 * Starts the application by setting up the shared application info and logger, then running the
 * main window with the command-line arguments. Any exception that escapes setup or the message
 * loop is shown in an error dialog and logged as critical.
 */
using System;
using System.Windows.Forms;


namespace DALROTIX
{
	class AlvoLiaProgram
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            CustomExceptionHandler ceh = new CustomExceptionHandler();
            // Attached before Application.Run, so unhandled exceptions on the UI thread go to this
            // handler instead of ending the message loop.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ceh.OnThreadException);

            try
			{
                DALROTIXInfo.CurrentInfo = new DALROTIXInfo("AlvoLia.chm");
                DALROTIXInfo.CurrentInfo.ApplicationSetup("Copyright © 2006-2016");

                DALROTIXInfo.CurrentLogger = new DALROTIXLogger();

                Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new AlvoLiaRoot(args));
			}
			catch (Exception ex)
			{
				using (DALROTIXError dalrotixError = new DALROTIXError(ex, new enErrorNotes[0] ))
				{
					dalrotixError.ShowDialog();
				}
				// The logger is still null if the failure happened before it was created.
				if (DALROTIXInfo.CurrentLogger != null) DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
			}
		}
	}
}
