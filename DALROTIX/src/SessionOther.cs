/*
 * Provides a Session whose Open records the company file, resets version and status state, marks
 * itself open and active, and publishes a SessionInfo XML document holding the company name.
 */
using System;
using System.Collections;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX
{
	public class SessionOther : Session
	{
		#region Private Members

		private static SessionOther sessionMgr;

		#endregion

		#region Construction/Destruction

		public SessionOther(string inApplication, string helpFileName)
		{
			helpName = helpFileName;
			QuickField.ResetListFields();

			active = true;
			applicationName = inApplication;
		}


		~SessionOther()
		{
			// The finalizer calls Close, which does work only while IsOpen is true.
			Close();
		}
		#endregion

		#region Public Methods

		public override string ClassName()
		{
			return "SessionOther";
		}


		/// <summary>
		/// Creates one shared instance on first call from the current application name; later calls
		/// return that same instance.
		/// </summary>
		public static SessionOther getInstance()
		{
			if (sessionMgr == null)
			{
				sessionMgr = new SessionOther(DALROTIXInfo.CurrentInfo.ApplicationName, "");
			}
			return sessionMgr;
		}


		public override void Close()
		{
			if (IsOpen)
			{
				DALROTIXDataset.Reinit();
				QuickField.ResetListFields();
				isOpen = false;
			}
		}


		public override void Open(string inCompanyFile)
		{
			companyFile = inCompanyFile;

			supportedVersionNo = 0;
			supportedVersionList = new ArrayList();
			_statusCode = -1;
			_statusMessage = "";
			_statusSeverity = "";
			isOpen = true;
			// Registered as the active session before SessionInfo is built, so a failure there is
			// only logged and the session stays open.
			Session.activeSession = this;

			try
			{
				XmlDocument xDoc = new XmlDocument();
				XmlElement xElem = xDoc.CreateElement("SessionInfo");
				xDoc.AppendChild(xElem);
				XmlElement xSubElem = xDoc.CreateElement("CompanyName");
				xElem.AppendChild(xSubElem);
				xSubElem.InnerText = this.CompanyName;

				DALROTIXInfo.CurrentInfo.SessionInfo = xDoc;
			}
			catch (Exception theException)
			{
				DALROTIXInfo.CurrentLogger.logError(string.Format("DALROTIXInfo Setup: {0}", theException.Message));
			}

		}
		#endregion
	}
}
