// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// It keeps a company as one XML file of qbXML Ret records and answers qbXML requests from it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    public enum QBXMLRPConnectionType { unknown = 0, localQBD = 1, remoteQBD = 2, localQBDLaunchUI = 3, remoteQBOE = 4 }

    public enum QBXMLRPUnattendedModePrefType { umpRequired = 0, umpOptional = 1 }

    public enum QBXMLRPPersonalDataPrefType { pdpRequired = 0, pdpOptional = 1, pdpNotNeeded = 2 }

    public enum QBFileMode { qbFileOpenSingleUser = 0, qbFileOpenMultiUser = 1, qbFileOpenDoNotCare = 2 }

    /// <summary>Error codes (HRESULTs) raised as COMException, as the callers switch on them.</summary>
    public static class QBErrors
    {
        public const uint ParseError = 0x80040400;
        public const uint InvalidTicket = 0x80040402;
        public const uint CannotOpenFile = 0x80040403;
        public const uint NotConnected = 0x80040404;
        public const uint NoCompanyOpen = 0x80040417;

        public static COMException Make(uint code, string message)
        {
            return new COMException(message, unchecked((int)code));
        }
    }

    /// <summary>Authorisation preferences; stored, not acted on.</summary>
    public class AuthPreferences
    {
        public QBXMLRPUnattendedModePrefType UnattendedModePref { get; private set; }
        public QBXMLRPPersonalDataPrefType PersonalDataPref { get; private set; }

        public void PutUnattendedModePref(QBXMLRPUnattendedModePrefType pref) { UnattendedModePref = pref; }
        public void PutPersonalDataPref(QBXMLRPPersonalDataPrefType pref) { PersonalDataPref = pref; }
    }

    /// <summary>Stands for the COM indexed property QBXMLVersionsForSession[ticket].</summary>
    public class VersionsForSession
    {
        private readonly RequestProcessor2 owner;
        internal VersionsForSession(RequestProcessor2 owner) { this.owner = owner; }
        public object this[string ticket] { get { return owner.Company(ticket).SupportedVersions(); } }
    }

    public class RequestProcessor2
    {
        /// <summary>Environment variable naming the company that counts as "open in QuickBooks".</summary>
        public const string CompanyFileSetting = "QB_COMPANY_FILE";

        private bool connected;
        private readonly Dictionary<string, CompanyFile> sessions = new Dictionary<string, CompanyFile>();

        public RequestProcessor2()
        {
            AuthPreferences = new AuthPreferences();
            QBXMLVersionsForSession = new VersionsForSession(this);
        }

        /// <summary>
        /// The version is fixed at 13.0 in this stub, while the real processor reports the version
        /// that is installed.
        /// </summary>
        public short MajorVersion { get { return 13; } }
        public short MinorVersion { get { return 0; } }
        public AuthPreferences AuthPreferences { get; private set; }
        public VersionsForSession QBXMLVersionsForSession { get; private set; }
        public string ApplicationName { get; private set; }

        /// <summary>
        /// This stub ignores appID and connType and contacts nothing, so the call always succeeds.
        /// The real call connects to QuickBooks and fails when it cannot.
        /// </summary>
        public void OpenConnection2(string appID, string appName, QBXMLRPConnectionType connType)
        {
            ApplicationName = appName;
            connected = true;
        }

        /// <summary>
        /// Opens the company file. An empty name opens the company named by the app setting or
        /// environment variable QB_COMPANY_FILE (the company "open in QuickBooks").
        /// </summary>
        public string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            if (!connected)
                throw QBErrors.Make(QBErrors.NotConnected, "BeginSession method has not been called or did not succeed: no connection.");
            string path = qbFileName;
            if (string.IsNullOrEmpty(path))
            {
                path = ConfigurationManager.AppSettings[CompanyFileSetting];
                if (string.IsNullOrEmpty(path))
                    path = Environment.GetEnvironmentVariable(CompanyFileSetting);
                if (string.IsNullOrEmpty(path))
                    throw QBErrors.Make(QBErrors.NoCompanyOpen, "A QuickBooks company data file is not open (set " + CompanyFileSetting + ").");
            }
            if (!File.Exists(path))
                throw QBErrors.Make(QBErrors.CannotOpenFile, "Could not open the specified QuickBooks company data file: " + path);
            CompanyFile company;
            try
            {
                company = CompanyFile.Load(path);
            }
            catch (Exception ex)
            {
                throw QBErrors.Make(QBErrors.CannotOpenFile, "Could not open the specified QuickBooks company data file: " + ex.Message);
            }
            // "Do not care" keeps the mode stored in the file's HostRet.
            if (reqFileMode == QBFileMode.qbFileOpenSingleUser) company.FileMode = "SingleUser";
            else if (reqFileMode == QBFileMode.qbFileOpenMultiUser) company.FileMode = "MultiUser";
            string ticket = "{" + Guid.NewGuid().ToString() + "}";
            lock (sessions) sessions[ticket] = company;
            return ticket;
        }

        public string ProcessRequest(string ticket, string inputRequest)
        {
            CompanyFile company = Company(ticket);
            lock (company)
            {
                return new RequestHandler(company).Process(inputRequest);
            }
        }

        public void EndSession(string ticket)
        {
            lock (sessions)
            {
                if (!sessions.Remove(ticket))
                    throw QBErrors.Make(QBErrors.InvalidTicket, "The ticket parameter is invalid.");
            }
        }

        public void CloseConnection()
        {
            connected = false;
        }

        internal CompanyFile Company(string ticket)
        {
            lock (sessions)
            {
                CompanyFile company;
                if (ticket == null || !sessions.TryGetValue(ticket, out company))
                    throw QBErrors.Make(QBErrors.InvalidTicket, "The ticket parameter is invalid.");
                return company;
            }
        }
    }
}
