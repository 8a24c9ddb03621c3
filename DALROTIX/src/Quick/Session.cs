/*
 * Manages one connection to QuickBooks through the QBXMLRP2 request processor. The constructor
 * creates the processor and reads its version. Open connects, begins a session ticket, picks the
 * highest qbXML version on offer and reads host details, and Close ends the session. Once a
 * session is open, callers build request documents with MakeRequest and the AppendRequest
 * overloads, then send them through Response, which stores the status code, severity and message
 * on the instance and turns each status into true, false or an exception. Static state shared by
 * all instances holds the active session, a lazily made instance, the personal-data and
 * single-user flags, and the parsed command-line switches. The order of calls is construct, then
 * Open, then requests: MakeRequest throws 1012 until Open has finished.
 */
using DALROTIX.Quick.Interop.QBXMLRP2;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Also serves as the ICCRBaseObject passed to each DALROTIXException it throws, so errors
    /// carry the session that raised them.
    /// </summary>
    public class Session : IDisposable, ICCRBaseObject
    {
        /// <summary>
        /// Open reads this when it sets the personal data preference, so a change only affects
        /// sessions opened afterwards.
        /// </summary>
        private static bool _allowPersonalDataAccess = false;
        public static bool AllowPersonalDataAccess
        {
            get { return Session._allowPersonalDataAccess; }
            set { Session._allowPersonalDataAccess = value; }
        }
        /// <summary>
        /// When true, Open asks BeginSession for single-user mode; otherwise it lets QuickBooks
        /// open the file in whichever mode it chooses.
        /// </summary>
        private static bool _forceSingleUserMode = false;
        public static bool ForceSingleUserMode
        {
            get { return Session._forceSingleUserMode; }
            set { Session._forceSingleUserMode = value; }
        }

        /// <summary>
        /// Open sets this to the instance it has just opened. Close sets it to null whichever
        /// instance is being closed.
        /// </summary>
        protected static Session activeSession = null;
        public static Session ActiveSession
        {
            get { return Session.activeSession; }
            set { Session.activeSession = value; }
        }

        private static BaseIIForm _AppBaseForm = null;
        public static BaseIIForm AppBaseForm
        {
            get { return _AppBaseForm; }
            set { _AppBaseForm = value; }
        }

        /// <summary>
        /// COM request processor. It stays null when the constructor returns early for a
        /// non-QuickBooks application type, and then active stays false.
        /// </summary>
        private RequestProcessor2 sessManager;

        /// <summary>
        /// Returned by BeginSession in Open, and passed to every ProcessRequest call, to
        /// QBXMLVersionsForSession and to EndSession in Close.
        /// </summary>
        private string ticket;

        /// <summary>
        /// True only once the constructor has created the request processor. Open throws 1001 while
        /// it is false.
        /// </summary>
        protected bool active;
        protected bool isOpen;
        /// <summary>
        /// Starts as the processor's own version. Open resets it to 0 and raises it to the highest
        /// version it can parse. Response compares each request's minVersion against it.
        /// </summary>
        protected double supportedVersionNo;

        private short supportedVersionMajor;
        private short supportedVersionMinor;

        /// <summary>
        /// When false, the string AppendRequest skips empty strings instead of writing empty
        /// elements.
        /// </summary>
        private bool allowBlanks = true;
        /// <summary>
        /// Starts as "US". Open sets it to "CA" when a session version carries a CA prefix, and the
        /// Country element from the host query can then replace it.
        /// </summary>
        private string currentCountry = "US";
        private string supportedVersion = "";

        /// <summary>
        /// Filled during Open with the raw text of each SupportedQBXMLVersion element, including
        /// any CA prefix.
        /// </summary>
        public ArrayList supportedVersionList; // list of versions available

        /// <summary>
        /// Open throws 1010 if no session version reaches this value, and 1011 if the final
        /// supported version is still below it.
        /// </summary>
        private double minimumVersionNo = 3.0;

        private int majorVersion;
        private int minorVersion;
        private string productName = "";
        /// <summary>
        /// Stays Premier unless the host query returns a product name that contains "Pro" or
        /// "Enterprise".
        /// </summary>
        private enQBProduct _qbProduct = enQBProduct.Premier;
        private bool isAutomaticLogin = false;
        /// <summary>
        /// Stays true unless the host query returns a QBFileMode value other than "SingleUser".
        /// </summary>
        private bool fileModeSingle = true;

        protected string companyFile = "";
        private Company _currentCompany = null;

        /// <summary>
        /// Only stored by setGuid and returned by getGuid.
        /// </summary>
        private DALROTIXGuid[] applicationGuid;

        protected string applicationName = "";
        protected int _statusCode;
        protected string _statusMessage = "";
        protected string _statusSeverity = "";
        protected string helpName;

        /// <summary>
        /// One-shot flag: the next Response call clears it whether or not the reply carries 3180.
        /// </summary>
        private bool ignore3180 = false;

        private QBPreference _Preferences;
        public QBPreference Preferences
        {
            get { return _Preferences; }
        }

        /// <summary>
        /// Leaves active false, so Open throws 1001 unless a subclass sets up the processor and the
        /// active flag itself.
        /// </summary>
        protected Session()
        {
            active = false;
        }

        /// <summary>
        /// In anything other than a QuickBooks program, this returns before creating the request
        /// processor. active stays false, so Open throws 1001.
        /// </summary>
        public Session(string inApplication, string helpFileName)
        {
            if (DALROTIXInfo.ApplicationType != ENAppType.QuickBooks)
            {
                return;
            }

            helpName = helpFileName;
            try
            {
                // Create the request manager and get versions supported
                sessManager = new RequestProcessor2();
                // Builds the version string as major.minor, so 13 and 0 give "13.0", and hands
                // that string to xmlToDouble for the numeric form.
                supportedVersionMajor = sessManager.MajorVersion;
                supportedVersionMinor = sessManager.MinorVersion;
                supportedVersion = string.Format("{0}.{1}",
                    supportedVersionMajor, supportedVersionMinor);
                supportedVersionNo = BaseFileObject.xmlToDouble(supportedVersion);
                QuickField.ResetListFields();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // A COM failure while creating the processor becomes error 1000, with the original
                // exception attached. The throw comes before active is set, so the instance stays
                // inactive.
                throw new DALROTIXException(this, 1000, "Cannot access QuickBooks. Most likely due to a component missing (an installation error)", ex);
            }

            // Set only after the processor was created and its version was read.
            active = true;
            applicationName = inApplication;
        }

        /// <summary>
        /// Close does nothing unless a session is open, so finalizing an instance that was never
        /// opened has no effect.
        /// </summary>
        ~Session()
        {
            Close();
        }

        public virtual String ClassName()
        {
            return "Session";
        }

        /// <summary>
        /// Creates one shared Session on first use, with the current application name and an empty
        /// help name. It does not open it. Later calls return the same instance even after it has
        /// been closed.
        /// </summary>
        public static Session getInstance()
        {
            if(sessionMgr == null)
            {
                sessionMgr = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, "");
            }
            return sessionMgr;
        }

        public string AppName
        {
            get { return applicationName; }
        }

        public bool AllowBlanks
        {
            set { allowBlanks = value; }
        }

        public bool IsAutomaticLogin
        {
            get { return isAutomaticLogin; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
        }

        public string StatusSeverity
        {
            get { return _statusSeverity; }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
        }

        /// <summary>
        /// Normally Open has already created the Company and called Find on it. If the field is
        /// still null, this creates a new Company without calling Find before reading FullName.
        /// </summary>
        public string CompanyName
        {
            get
            {
                if (_currentCompany == null)
                {
                    _currentCompany = new Company(this);
                }

                return _currentCompany.FullName;
            }
        }

        public bool FileModeSingle
        {
            get { return fileModeSingle; }
        }

        /// <summary>
        /// Returns the value stored by CommandLine under the lowercase key "-c", or null if that
        /// switch was not given.
        /// </summary>
        public static string CommandlineCompany
        {
            get { return CommandLineValue("-c"); }
        }

        public int MajorVersion
        {
            get { return majorVersion; }
        }

        public int MinorVersion
        {
            get { return minorVersion; }
        }

        public string ProductName
        {
            get { return productName; }
        }

        public enQBProduct QBProduct
        {
            get { return _qbProduct; }
        }

        public double MinimumVersionNo
        {
            get { return minimumVersionNo; }
        }

        public string SupportedVersion
        {
            get { return supportedVersion; }
        }

        public short SupportedVersionMajor
        {
            get { return supportedVersionMajor; }
        }

        public short SupportedVersionMinor
        {
            get { return supportedVersionMinor; }
        }

        public double SupportedVersionNo
        {
            get { return supportedVersionNo; }
        }

        public string CurrentCountry
        {
            get { return currentCountry; }
        }

        /// <summary>
        /// Exact, case-sensitive match against "US". IsCanada works the same way with "CA".
        /// </summary>
        public bool IsUSA
        {
            get
            {
                if (currentCountry == "US") return true;
                return false;
            }
        }

        public bool IsCanada
        {
            get
            {
                if (currentCountry == "CA") return true;
                return false;
            }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public bool Ignore3180
        {
            get { return ignore3180; }
            set { ignore3180 = value; }
        }

        public RequestProcessor2 QBSession
        {
            get { return sessManager; }
        }

        public static string QBBaseLocation
        {
            get
            {
                return @"C:\Documents and Settings\All Users\Documents\Intuit\QuickBooks\Company Files";
            }
        }

        /// <summary>
        /// Returns true when the requested version is at most the session's supported version. With
        /// 13.0 supported, 12.0 gives true and 14.0 gives false.
        /// </summary>
        public bool VersionTest(double inVersion)
        {
            if (inVersion > SupportedVersionNo)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears DALROTIXDataset and the QuickField list state before ending the session with the
        /// ticket. COM errors are logged, not thrown, and the finally block marks the session
        /// closed and clears activeSession even when ending the session fails.
        /// </summary>
        public virtual void Close()
        {
            if (IsOpen)
            {
                try
                {
                    DALROTIXDataset.Reinit();
                    QuickField.ResetListFields();
                    sessManager.EndSession(ticket);
                    sessManager.CloseConnection();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
                finally
                {
                    isOpen = false;
                    activeSession = null;
                }
            }
        }

        /// <summary>
        /// Connects, sets the authorisation preferences, checks the file, begins the session,
        /// checks the qbXML versions, reads host details, then records the company, session info
        /// and preferences. Each failure before the session counts as open closes the connection
        /// and throws a numbered DALROTIXException.
        /// </summary>
        public virtual void Open(String inCompanyFile)
        {
            if (!active)
            {
                throw new DALROTIXException(this, 1001, "Session not active");
            }

            // An empty name skips the file existence check below and is passed to BeginSession
            // unchanged.
            companyFile = inCompanyFile; // may be ""

            // open the connection and start the session
            sessManager.OpenConnection2
                ("",
                applicationName,
                QBXMLRPConnectionType.localQBD);

            // Sets unattended mode to optional for this connection.
            sessManager.AuthPreferences.PutUnattendedModePref(QBXMLRPUnattendedModePrefType.umpOptional);

            if (AllowPersonalDataAccess)
            {
                // pdpOptional will allow use of both personal and company data
                sessManager.AuthPreferences.PutPersonalDataPref(QBXMLRPPersonalDataPrefType.pdpOptional);
            }
            else
            {
                sessManager.AuthPreferences.PutPersonalDataPref(QBXMLRPPersonalDataPrefType.pdpNotNeeded);
            }

            // Validate company file
            if (companyFile != "" && !System.IO.File.Exists(companyFile))
            {
                sessManager.CloseConnection();
                throw new DALROTIXException(this, 1020,
                    string.Format("The file that you are requesting does not exist: {0}", companyFile));
            }

            // Get the ticket for future access 
            try
            {
                if (ForceSingleUserMode)
                {
                    ticket = sessManager.BeginSession(companyFile, QBFileMode.qbFileOpenSingleUser);
                }
                else
                {
                    ticket = sessManager.BeginSession(companyFile, QBFileMode.qbFileOpenDoNotCare);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Closes the connection before mapping the error. The HRESULT is cast to uint so
                // it can match the case labels, which are above int.MaxValue when read as signed
                // values.
                sessManager.CloseConnection();
                uint hr = (uint)ex.ErrorCode;
                switch (hr)
                {
                    case 0x80040403:
                        throw new DALROTIXException(this, 1002,
                            "We cannot open this QuickBooks company file. If you are using Windows Vista, this may be caused by a file that you converted from Windows XP (or earlier). Contact our technical support department for assistance in how to prepare this company file.", ex);

                    case 0x80040414:
                        throw new DALROTIXException(this, 1003, "QuickBooks has a dialog window open that won't let this application connect. Close the window in QuickBooks and try again.", ex);

                    case 0x80040416:
                        throw new DALROTIXException(this, 1004, "QuickBooks isn't running, so it doesn't know which Company file you want to work with. Either start QuickBooks before running this application, or select a company from the FILE menu.", ex);

                    case 0x80040417:
                        throw new DALROTIXException(this, 1005, "The QuickBooks Company must be open before running this application.", ex);

                    case 0x80040418:
                        throw new DALROTIXException(this, 1006, "The QuickBooks Administrator has not given permission to this application yet. See the installation instructions in the help file.", ex);

                    case 0x80040420:
                        throw new DALROTIXException(this, 1007, "The QuickBooks Administrator has denied permission to this application for the Company file that you have selected. Ask the administrator to change the Integrated Application preferences in QuickBooks for this application.", ex);

                    case 0x80040422:
                        throw new DALROTIXException(this, 1008, "This QuickBooks company file is open in single user mode and another application is already accessing it.  Please exit the other application and run this application again.", ex);

                    case 0x8004041a:
                        throw new DALROTIXException(this, 1021,
                            "This application does not have permisson to open the QuickBooks Company file that you have selected. Ask the administrator to change the Integrated Application preferences in QuickBooks for this application.", ex);

                    // An HRESULT with no case of its own becomes 1009, and its message includes
                    // the COM text and the code in hex.
                    default:
                        throw new DALROTIXException(this, 1009,
                            string.Format("Cannot open this QuickBooks Company{0}{0}{1} ({2:x})", Environment.NewLine,
                                ex.Message, hr), ex);
                }
            }

            // Find versions supported
            supportedVersionNo = 0;
            // supportedVersionNo was reset to 0 just above, so this scan keeps the highest version
            // the session reports. versionOK turns true if any version reaches minimumVersionNo.
            bool versionOK = false;
            try
            {
                // Each entry is parsed with the invariant culture after any "CA" prefix is
                // removed, so "CA3.0" sets currentCountry to "CA" and parses as 3.0. An entry that
                // cannot be parsed is logged and skipped.
                String[] versions = (String[])sessManager.QBXMLVersionsForSession[ticket];
                foreach (String v in versions)
                {
                    try
                    {
                        double tempVersion;
                        // Strip out the leading "CA" (if present)
                        if (v.StartsWith("CA"))
                        {
                            currentCountry = "CA";
                            tempVersion = double.Parse(v.Substring(2), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            tempVersion = double.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                        }

                        if (tempVersion >= minimumVersionNo)
                        {
                            versionOK = true;
                        }

                        // supportedVersion keeps the raw string, CA prefix included, and
                        // SessionRequest writes that string into the qbxml processing instruction.
                        if (tempVersion > supportedVersionNo)
                        {
                            supportedVersionNo = tempVersion;
                            supportedVersion = v;
                        }
                    }
                    catch (Exception e2)
                    {
                        DALROTIXInfo.CurrentLogger.logError(
                            string.Format("Retrieve Versions: {0}", e2.Message)
                            );
                    }
                }
            }
            catch (Exception ex2)
            {
                // If the version list itself cannot be read, this shows a dialog, logs the error
                // and closes the connection. Execution then goes on with versionOK still false, so
                // the check below throws 1010.
                using (DALROTIXError err = new DALROTIXError("Cannot open this QuickBooks file. Did you just update QuickBooks? Try reinstalling this application", ex2))
                {
                    err.ShowDialog();
                }

                DALROTIXInfo.CurrentLogger.logCritical(ex2.Message);
                sessManager.CloseConnection();
            }

            if (!versionOK)
            {
                sessManager.CloseConnection();
                string message = string.Format("This version of QuickBooks does not support QBXML {0}",
                        minimumVersionNo);
                throw new DALROTIXException(this, 1010, message);
            }

            // Get versions of all sample XML supported
            supportedVersionList = new ArrayList();

            XmlElement xelmRequest;
            // Uses SessionRequest directly instead of MakeRequest, because isOpen is still false
            // here and MakeRequest would throw 1012.
            XmlDocument xdocRequest = SessionRequest("HostQueryRq", out xelmRequest);
            XmlDocument xdocResponse;
            XmlNodeList xnlistRetList;
            string message2;
            // The status fields are set to -1 and empty first. Response overwrites them only when
            // the reply contains a HostQueryRs element.
            _statusCode = -1;
            _statusMessage = "";
            _statusSeverity = "";

            try
            {
                // Needs version 3.0 or higher. Response throws 1013 below that, and other failures
                // in Response reach the catch at the end of this block.
                if (Response(xdocRequest, "HostQueryRs", "Session Open", 3.0,
                        out xdocResponse, out xnlistRetList, out message2))
                {
                    // Host details are read only when the list holds exactly one node named
                    // HostRet. Otherwise every host field keeps its default.
                    if (xnlistRetList.Count == 1 && xnlistRetList.Item(0).Name.Equals("HostRet"))
                    {
                        XmlNodeList hostList = xnlistRetList.Item(0).ChildNodes;
                        foreach (XmlNode v in hostList)
                        {
                            if (v.Name.Equals("ProductName"))
                            {
                                productName = v.InnerText;
                                // "Pro" is checked before "Enterprise", so a name that contains
                                // both maps to Pro. Both checks are case-sensitive.
                                if (productName.Contains("Pro"))
                                {
                                    _qbProduct = enQBProduct.Pro;
                                }
                                else if (productName.Contains("Enterprise"))
                                {
                                    _qbProduct = enQBProduct.Enterprise;
                                }
                                else
                                {
                                    // assuming Premier
                                    _qbProduct = enQBProduct.Premier;
                                }
                            }
                            else if (v.Name.Equals("MajorVersion"))
                            {
                                // A value that is not an integer is ignored, so the field keeps
                                // its earlier value, which is 0 on a new instance.
                                try
                                {
                                    majorVersion = int.Parse(v.InnerText);
                                }
                                catch
                                {
                                }
                            }
                            else if (v.Name.Equals("MinorVersion"))
                            {
                                try
                                {
                                    minorVersion = int.Parse(v.InnerText);
                                }
                                catch
                                {
                                }
                            }
                            else if (v.Name.Equals("Country"))
                            {
                                // Replaces the "CA" guess made from the session version list.
                                currentCountry = v.InnerText;
                            }
                            else if (v.Name.Equals("SupportedQBXMLVersion"))
                            {
                                // Each version is kept raw in the list. A value that cannot be
                                // parsed counts as 0, so it never raises the maximum.
                                string tempValue = v.InnerText;
                                supportedVersionList.Add(tempValue);
                                double tempVersion;
                                try
                                {
                                    // Strip out the leading "CA" (if present)
                                    if (tempValue.StartsWith("CA"))
                                    {
                                        tempVersion = double.Parse(tempValue.Substring(2), System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        tempVersion = double.Parse(tempValue, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                }
                                catch
                                {
                                    tempVersion = 0;
                                }
                                if (tempVersion > supportedVersionNo)
                                {
                                    supportedVersionNo = tempVersion;
                                    supportedVersion = tempValue;
                                }
                            }
                            else if (v.Name.Equals("IsAutomaticLogin"))
                            {
                                // Only the exact text "true" counts; "True" or any other value
                                // gives false.
                                if (v.InnerText == "true")
                                {
                                    isAutomaticLogin = true;
                                }
                                else
                                {
                                    isAutomaticLogin = false;
                                }
                            }
                            else if (v.Name.Equals("QBFileMode"))
                            {
                                if (v.InnerText == "SingleUser")
                                {
                                    fileModeSingle = true;
                                }
                                else
                                {
                                    fileModeSingle = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A host query that returns false, for example with status 1 or 500 or no
                    // HostQueryRs element, is only logged. Open then continues with the default
                    // host values.
                    DALROTIXInfo.CurrentLogger.logError(
                        string.Format("Response: {0}", message2));
                }
            }
            catch (Exception ex3)
            {
                // Exceptions from Response, such as 1013, 1014 or 1017, are logged as critical and
                // thrown again to the caller of Open.
                DALROTIXInfo.CurrentLogger.logCritical(ex3.Message);
                throw ex3;
            }

            // Second minimum check, made after the host query may have raised supportedVersionNo.
            // It closes the connection and throws 1011 rather than 1010.
            if (supportedVersionNo < minimumVersionNo)
            {
                // Close the connection so we don't come through this way with all the errors
                string message = string.Format("This version of QuickBooks does not support QBXML {0}",
                    minimumVersionNo);
                sessManager.CloseConnection();
                throw new DALROTIXException(this, 1011, message);
            }

            // The session is open
            isOpen = true;
            activeSession = this;   //make sure we set the activeSession

            // Keep the company name
            try
            {
                // Failures are ignored. If the Company constructor throws, the field stays null
                // and CompanyName creates one later. If Find throws, the object is kept without
                // that data.
                _currentCompany = new Company(this);
                _currentCompany.Find(); // call Find to be sure we get the data
            }
            catch
            {
            }

            try
            {
                // Stores a snapshot of the session settings on DALROTIXInfo. Values use plain
                // ToString, so MinimumVersionNo 3.0 is written as "3". Any failure is logged and
                // Open still succeeds.
                XmlDocument sessionInfo = new XmlDocument();
                XmlElement xelmRoot = sessionInfo.CreateElement("SessionInfo");
                sessionInfo.AppendChild(xelmRoot);

                xelmRoot.AppendChild(sessionInfo.CreateElement("CompanyName")).InnerText =
                    CompanyName;
                xelmRoot.AppendChild(sessionInfo.CreateElement("AutomaticLogin")).InnerText =
                    IsAutomaticLogin.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("FileModeSingle")).InnerText =
                    FileModeSingle.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("QBProduct")).InnerText =
                    productName;
                xelmRoot.AppendChild(sessionInfo.CreateElement("CurrentCountry")).InnerText =
                    CurrentCountry;
                xelmRoot.AppendChild(sessionInfo.CreateElement("AllowPersonalDataAccess")).InnerText =
                    AllowPersonalDataAccess.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("QBMajorVersion")).InnerText =
                    MajorVersion.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("QBMinorVersion")).InnerText =
                    MinorVersion.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("MinimumVersion")).InnerText =
                    MinimumVersionNo.ToString();
                xelmRoot.AppendChild(sessionInfo.CreateElement("SupportedVersion")).InnerText =
                    SupportedVersionNo.ToString();

                DALROTIXInfo.CurrentInfo.SessionInfo = sessionInfo;
            }
            catch (Exception ex4)
            {
                DALROTIXInfo.CurrentLogger.logError(
                    string.Format("DALROTIXInfo Setup: {0}", ex4.Message)
                    );
            }

            try
            {
                // Failures are ignored, so Preferences may be null or may hold an object that Find
                // did not finish filling.
                _Preferences = new QBPreference(this);
                _Preferences.Find();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the request skeleton: an XML declaration with iso-8859-1 encoding, a qbxml
        /// processing instruction carrying SupportedVersion, then QBXML and QBXMLMsgsRq, with the
        /// named request element last. The request element comes back through the out parameter so
        /// callers can add children. It makes no open check, which lets Open use it.
        /// </summary>
        private XmlDocument SessionRequest(string request, out XmlElement xelmRequest)
        {
            string qbXML = string.Format("version=\"{0}\"", SupportedVersion);
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "iso-8859-1", null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", qbXML));
            XmlElement xnodeQBXML = doc.CreateElement("QBXML");
            doc.AppendChild(xnodeQBXML);
            XmlElement xnodeQBMsgRq = doc.CreateElement("QBXMLMsgsRq");

            xnodeQBXML.AppendChild(xnodeQBMsgRq);
            // stopOnError tells QuickBooks to stop processing the remaining requests in the
            // message set after the first error.
            xnodeQBMsgRq.SetAttribute("onError", "stopOnError");

            xelmRequest = doc.CreateElement(request);
            xnodeQBMsgRq.AppendChild(xelmRequest);

            return doc;
        }

        /// <summary>
        /// Public entry point, which throws 1012 unless Open has completed.
        /// </summary>
        public XmlDocument MakeRequest(string request, out XmlElement xelmRequest)
        {
            if (!IsOpen)
            {
                throw new DALROTIXException(this, 1012, "The company file is not open");
            }

            return SessionRequest(request, out xelmRequest);
        }

        /// <summary>
        /// Nests one element inside the other. ("CustomerAddRq", "CustomerAdd") gives
        /// QBXMLMsgsRq/CustomerAddRq/CustomerAdd, and xelmRequest points at the inner CustomerAdd
        /// element.
        /// </summary>
        public XmlDocument MakeRequest(string highRequest,
                string nextRequest, out XmlElement xelmRequest)
        {
            XmlElement xelmRequestTemp;

            XmlDocument doc = MakeRequest(highRequest, out xelmRequestTemp);
            xelmRequest = doc.CreateElement(nextRequest);
            xelmRequestTemp.AppendChild(xelmRequest);

            return doc;
        }

        /// <summary>
        /// A null value adds nothing. An empty string adds an empty element unless AllowBlanks was
        /// set to false.
        /// </summary>
        public void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, String inValue)
        {
            if (inValue == null) return;

            if (!allowBlanks && inValue.Length < 1) return;

            xelmRequest.AppendChild(xdocRequest.CreateElement(request)).InnerText = inValue;
        }

        /// <summary>
        /// Any exception is swallowed, so the element is simply left out. This overload is static
        /// and does not consult allowBlanks, so 0 is written as "0".
        /// </summary>
        public static void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, double inValue)
        {
            try
            {
                // ToString uses the invariant culture, so the decimal separator is always a dot.
                xelmRequest.AppendChild(xdocRequest.CreateElement(request)).InnerText =
                    inValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { }
        }

        /// <summary>
        /// Writes lowercase "true" or "false". Boolean.ToString would produce "True" or "False".
        /// </summary>
        public static void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, bool inValue)
        {
            if (inValue)
            {
                xelmRequest.AppendChild(xdocRequest.CreateElement(request)).InnerText = "true";
            }
            else
            {
                xelmRequest.AppendChild(xdocRequest.CreateElement(request)).InnerText = "false";
            }
        }

        /// <summary>
        /// Adds nothing for null, or when ListID is empty and DALROTIXConvert.IsBlank reports
        /// FullName blank. Otherwise it adds a wrapper element holding ListID and FullName
        /// children, each written only when non-empty.
        /// </summary>
        public static void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, FullNameListID inValue)
        {
            if (inValue == null) return;

            if (inValue.ListID.Length <= 0 && DALROTIXConvert.IsBlank(inValue.FullName)) return;

            XmlElement outerNode = xdocRequest.CreateElement(request);
            xelmRequest.AppendChild(outerNode);

            if (hasString(inValue.ListID))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("ListID")).InnerText =
                    inValue.ListID;
            }
            if (hasString(inValue.FullName))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("FullName")).InnerText =
                    inValue.FullName;
            }
        }

        /// <summary>
        /// A value with zero ticks, which is default(DateTime), is treated as unset and adds
        /// nothing. Other values are written as four-digit year, month and day joined by dashes.
        /// </summary>
        public static void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, DateTime inValue)
        {
            if (inValue.Ticks == 0) return;

            xelmRequest.AppendChild(xdocRequest.CreateElement(request)).InnerText =
                inValue.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Adds nothing for null or when HasValue is false. Otherwise each non-empty field becomes
        /// a child element. Addr4 needs version 2.0 or higher, State is written only for a US
        /// session and Province only for a Canadian one, so sessions in other countries get
        /// neither.
        /// </summary>
        public void AppendRequest(XmlDocument xdocRequest, XmlElement xelmRequest,
                string request, Address inValue)
        {
            if (inValue == null) return;

            if (!inValue.HasValue) return;

            XmlElement outerNode = xdocRequest.CreateElement(request);
            xelmRequest.AppendChild(outerNode);

            if (hasString(inValue.Address1))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Addr1")).InnerText =
                    inValue.Address1;
            }
            if (hasString(inValue.Address2))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Addr2")).InnerText =
                    inValue.Address2;
            }
            if (hasString(inValue.Address3))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Addr3")).InnerText =
                    inValue.Address3;
            }
            if (hasString(inValue.Address4) && SupportedVersionNo >= 2.0)
            {   //Addr4 elements start at version 2.0
                outerNode.AppendChild(xdocRequest.CreateElement("Addr4")).InnerText =
                    inValue.Address4;
            }
            if (hasString(inValue.City))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("City")).InnerText =
                    inValue.City;
            }
            if (hasString(inValue.State) && IsUSA)
            {
                outerNode.AppendChild(xdocRequest.CreateElement("State")).InnerText =
                    inValue.State;
            }
            if (hasString(inValue.Province) && IsCanada)
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Province")).InnerText =
                    inValue.Province;
            }
            if (hasString(inValue.PostalCode))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("PostalCode")).InnerText =
                    inValue.PostalCode;
            }
            if (hasString(inValue.Country))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Country")).InnerText =
                    inValue.Country;
            }
            if (hasString(inValue.Note))
            {
                outerNode.AppendChild(xdocRequest.CreateElement("Note")).InnerText =
                    inValue.Note;
            }
        }

        /// <summary>
        /// Only null and zero-length strings count as missing; a string of spaces counts as
        /// present.
        /// </summary>
        private static bool hasString(string inValue)
        {
            if (inValue == null) return false;

            if (inValue.Length < 1) return false;

            return true;
        }

        /// <summary>
        /// Debug helper that sends the request directly, with no StripSearch step and no status
        /// handling. If sending fails, the request is exported and the method returns; otherwise
        /// the request and response are shown in two dialogs. Any other exception, such as a
        /// malformed reply, is swallowed.
        /// </summary>
        public void TestXML(XmlDocument xdocRequest)
        {
            try
            {
                String response;
                try
                {
                    response = sessManager.ProcessRequest(ticket, xdocRequest.OuterXml);
                }
                catch (Exception)
                {
                    DALROTIXInfo.exportXML(xdocRequest);
                    return;
                }

                XmlDocument xdocResponse = new XmlDocument();
                xdocResponse.LoadXml(response);

                using (DALROTIXDisplayXML display = new DALROTIXDisplayXML(xdocRequest))
                {
                    display.ShowDialog();
                }
                using (DALROTIXDisplayXML display = new DALROTIXDisplayXML(xdocResponse))
                {
                    display.ShowDialog();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ranks products as Pro, then Premier, then Enterprise, and returns true when the
        /// session's product is at that level or above. Needing Premier on Enterprise gives true;
        /// needing Enterprise on Premier gives false. Any value other than Pro or Premier is
        /// handled as Enterprise.
        /// </summary>
        public bool ProductLevelOK(enQBProduct productNeeded)
        {
            if (productNeeded == enQBProduct.Pro)
            {
                return true;
            }
            else if (productNeeded == enQBProduct.Premier)
            {
                if (QBProduct == enQBProduct.Pro)
                {
                    return false;
                }
                return true;
            }
            else
            { // Enterprise
                if (QBProduct == enQBProduct.Pro || QBProduct == enQBProduct.Premier)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary> 
        /// Make a request in Quickbooks
        /// </summary>
        /// <returns> 
        /// true = success, false = failure; 
        /// if an exception is thrown because of either QuickBooks.DLL
        /// failure, or XML transfer failure - then this doesn't return
        /// false - it actually already processed a false
        /// </returns>
        public bool Response(XmlDocument xdocRequest, string response, string source,
            double minVersion, out XmlDocument xdocResponse, out XmlNodeList xnlistRetList,
            out string message)
        {
            // The list stays null on every path except status 0.
            xnlistRetList = null;

            // Feature gate: a request that needs a higher version than the session supports is
            // logged and rejected with 1013 before anything is sent.
            if (this.SupportedVersionNo < minVersion)
            {
                string debugVersion = string.Format("this < minVersion {0} {1}", minimumVersionNo, minVersion);
                DALROTIXInfo.CurrentLogger.logCritical(debugVersion);
                throw new DALROTIXException(this, 1013, "Current QuickBooks program does not support this feature",
                    0, xdocRequest, null);
            }

            // The request text goes through StripSearch.ReverseAll before sending, and the reply
            // through StripSearch.ReplaceAll before parsing. The documents that are exported,
            // shown or logged are the untransformed request and the transformed reply.
            string request = StripSearch.ReverseAll(xdocRequest.OuterXml);

            String responseText;
            try
            {
                responseText = sessManager.ProcessRequest(ticket, request);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures become 1014 with the request attached. One specific HRESULT gets
                // the lost-connection message; every other one includes the COM text and the code
                // in hex. When ShowXML is set, the request is shown first.
                uint hr = (uint)ex.ErrorCode;
                string userError;

                if (hr == 0x8004040D)
                {
                    userError = "We have lost connection with QuickBooks - you should exit the program";
                }
                else
                {
                    userError = string.Format("We are having trouble communicating with QuickBooks: {0} ({1:x})",
                        ex.Message, hr);
                }

                if (DALROTIXInfo.ShowXML)
                {
                    using (DALROTIXDisplayXML display = new DALROTIXDisplayXML(xdocRequest))
                    {
                        display.ShowDialog();
                    }
                }
                throw new DALROTIXException(this, 1014, userError, 0,
                    xdocRequest, null, ex);
            }
            catch (Exception e)
            {
                // Any other failure during ProcessRequest becomes 1015, with the request attached.
                throw new DALROTIXException(this, 1015, "XML Failure", 0,
                    xdocRequest, null, e);
            }

            xdocResponse = new XmlDocument();
            responseText = StripSearch.ReplaceAll(responseText);

            // A reply that is not well-formed makes LoadXml throw an XmlException, which this
            // method does not catch.
            xdocResponse.LoadXml(responseText);
            if (DALROTIXInfo.SaveXML)
            {
                DALROTIXInfo.exportXML(xdocRequest);
                DALROTIXInfo.exportXML(xdocResponse);
            }
            if (DALROTIXInfo.ShowXML)
            {
                using (DALROTIXDisplayXML display = new DALROTIXDisplayXML(xdocRequest))
                {
                    display.ShowDialog();
                }
                using (DALROTIXDisplayXML display = new DALROTIXDisplayXML(xdocResponse))
                {
                    display.ShowDialog();
                }
            }

            // Searches the whole reply for the named response element and uses only the first
            // match. If there is none, it returns false and the status fields keep their earlier
            // values.
            XmlNodeList xnodeRets = xdocResponse.GetElementsByTagName(response);
            if (xnodeRets.Count < 1)
            {
                message = "Null response";

                DALROTIXInfo.CurrentLogger.logAll(
                    ENLogRequest.All,
                    "Null response",
                    xdocRequest);

                return false;
            }

            XmlAttributeCollection att = xnodeRets.Item(0).Attributes;
            // The three attributes are read without null checks, and statusCode goes through
            // int.Parse, so a reply without them throws.
            string strStatusCode = att.GetNamedItem("statusCode").Value;
            _statusCode = int.Parse(strStatusCode);
            _statusSeverity = att.GetNamedItem("statusSeverity").Value;
            _statusMessage = att.GetNamedItem("statusMessage").Value;

            // 3180 indicates the record is locked
            if (ignore3180)
            {
                // The flag is consumed here on every call that reaches this point, so it only
                // affects the one request it was set for.
                ignore3180 = false;

                if (_statusCode == 3180)
                {
                    message = "3180 error";

                    DALROTIXInfo.CurrentLogger.logAll(
                        ENLogRequest.Error,
                        message,
                        xdocRequest);

                    return false;
                }
            }

            // Process status codes
            bool ok = true;
            // Status 0 succeeds and returns the response element's children. 1, 500, 3100, 3120,
            // 3160, 3175, 3200 and 3250 return false with a message. 3121 is logged but counted as
            // success. 3260 logs both documents and throws 1016. Every other code, including 3180
            // when the flag was not set, throws 1017 naming the source.
            switch (_statusCode)
            {
                case 0:
                    message = "";
                    xnlistRetList = xnodeRets.Item(0).ChildNodes;
                    break;

                case 1:
                    message = "Not found";
                    ok = false;
                    break;

                case 500:
                    message = "Not found";
                    ok = false;
                    break;

                case 3100:
                    message = "Cannot add, already in use";
                    ok = false;
                    break;

                case 3120:
                    message = "Cannot update, can't find the record, possibly deleted by another user? (3120)";
                    ok = false;
                    break;

                case 3121:
                    DALROTIXInfo.CurrentLogger.logError("3121, owner GUID not found for data extensions - is this an error?");
                    // ok stays true here, but xnlistRetList stays null, so a caller that gets true
                    // must still allow for a null list.
                    message = "";
                    break;

                case 3160:
                    message = "Cannot delete (3160)";
                    ok = false;
                    break;

                case 3175:
                    message = "Cannot update, in use by another user (3175)";
                    ok = false;
                    break;

                case 3200:
                    message = "Cannot update, updated by another user (3200)";
                    ok = false;
                    break;

                case 3250:
                    message = "This feature is not enabled, or not available in this version of QuickBooks (3250)";
                    ok = false;
                    break;
                    
                case 3260:
                    message = "You don't have sufficient permission to perform this action, see your Administrator (3260)";

                    DALROTIXInfo.CurrentLogger.logAll(
                        ENLogRequest.All,
                        message,
                        xdocRequest);

                    DALROTIXInfo.CurrentLogger.logAll(
                        ENLogRequest.All,
                        message,
                        xdocResponse);

                    throw new DALROTIXException(this, 1016, message, _statusCode, xdocRequest, xdocResponse);

                default:
                    string responseCode = string.Format("Response error: {0}, status code {1}:{2}", 
                        source, _statusCode, _statusMessage);
                    throw new DALROTIXException(this, 1017, responseCode, _statusCode, xdocRequest, xdocResponse);

            }

            // Successful exchanges are logged at Response level and false results at Error level,
            // with both documents each time.
            ENLogRequest log = ENLogRequest.Response;
            if (!ok) log = ENLogRequest.Error;

            DALROTIXInfo.CurrentLogger.logAll(
                log,
                string.Format("Transaction Request/Response: {0}", message),
                xdocRequest, xdocResponse);
            return ok;
        }

        public void setGuid(params DALROTIXGuid[] inGuid)
        {
            applicationGuid = inGuid;
        }

        public DALROTIXGuid[] getGuid()
        {
            return applicationGuid;
        }

        /// <summary>
        /// Shared by every Session. When a switch is given more than once, the first occurrence is
        /// kept.
        /// </summary>
        private static Dictionary<string, string> commandLineValues
            = new Dictionary<string, string>();

        /// <summary>
        /// Each argument of two or more characters is split into a key made of its first two
        /// characters in lowercase and a value made of the rest. "-cFile.qbw" gives key "-c" and
        /// value "File.qbw"; "-X" gives "-x" with an empty value. Shorter arguments are ignored.
        /// Errors are logged only when a logger exists.
        /// </summary>
        public static void CommandLine(string[] args)
        {
            try
            {
                if (args == null)
                {
                    return;
                }

                string key;
                string value;

                for (int n = 0; n < args.Length; n++)
                {
                    if (args[n].Length >= 2)
                    {
                        key = args[n].Substring(0, 2).ToLower(); // -N
                        if (args[n].Length > 2)
                        {
                            value = args[n].Substring(2);
                        }
                        else
                        {
                            value = "";
                        }

                        if (!commandLineValues.ContainsKey(key))
                        {
                            commandLineValues.Add(key, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DALROTIXInfo.CurrentLogger != null)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                }
            }
        }

        /// <summary>
        /// The lookup key is not lowercased, so callers must pass keys such as "-c". A missing key
        /// returns null, and a null key makes TryGetValue throw, which is caught here so null is
        /// returned.
        /// </summary>
        public static string CommandLineValue(string key)
        {
            string value = null;
            try
            {
                commandLineValues.TryGetValue(key, out value);
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Same lookup rules as CommandLineValue, returning false for a missing or null key.
        /// </summary>
        public static bool CommandLineExist(string key)
        {
            try
            {
                return commandLineValues.ContainsKey(key);
            }
            catch
            {
            }

            return false;
        }
        #region IDisposable Members

        /// <summary>
        /// Closes the session. A later finalizer run calls Close again, which does nothing once
        /// isOpen is false.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion
        /// <summary>
        /// Backing field for getInstance only. It is separate from activeSession, which Open sets
        /// once that instance actually opens.
        /// </summary>
        private static Session sessionMgr = null;
    }
}
