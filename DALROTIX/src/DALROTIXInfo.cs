using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DALROTIX
{
    /// <summary>
    /// What the running program knows about itself: its name, version, licence and help file, the
    /// folders it keeps its settings and documents in, the logger, the XML switches and the files
    /// saved with an error report.
    /// </summary>
    public class DALROTIXInfo
    {
        /// <summary>Largest log file before it is moved aside</summary>
        public int MAX_LOG_FILESIZE = 1024 * 1024;
        /// <summary>Level a new log starts with</summary>
        public ENLogLevel DEFAULT_LOG_LEVEL = ENLogLevel.ERROR;

        private static DALROTIXInfo currentInfo;
        public static DALROTIXInfo CurrentInfo
        {
            get { return currentInfo; }
            set { currentInfo = value; }
        }

        private static BaseLogger currentLogger;
        public static BaseLogger CurrentLogger
        {
            get { return currentLogger; }
            set { currentLogger = value; }
        }

        private static ENAppType applicationType = ENAppType.QuickBooks;
        public static ENAppType ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        private static bool showXML;
        public static bool ShowXML
        {
            get { return showXML; }
            set { showXML = value; }
        }

        private static bool saveXML;
        public static bool SaveXML
        {
            get { return saveXML; }
            set { saveXML = value; }
        }

        private static bool debugMode;
        public static bool DebugMode
        {
            get { return debugMode; }
            set { debugMode = value; }
        }

        private static List<DALROTIXErrorFile> errorFiles = new List<DALROTIXErrorFile>();

        /// <summary>Folder of the settings and log files</summary>
        public static string LocalParmPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DALROTIX"); }
        }

        /// <summary>Folder of the documents the user saves</summary>
        public static string LocalDocumentPath
        {
            get
            {
                string name = currentInfo == null ? "DALROTIX" : currentInfo.ApplicationName;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
            }
        }

        private string applicationName;
        public string ApplicationName
        {
            get { return applicationName; }
        }
        private string versionName;
        public string VersionName
        {
            get { return versionName; }
        }
        private string copyrightName;
        public string CopyrightName
        {
            get { return copyrightName; }
        }
        private string helpFile;
        public string HelpFile
        {
            get { return helpFile; }
        }
        private string userName;
        public string UserName
        {
            get { return userName; }
        }
        private string organizationName;
        public string OrganizationName
        {
            get { return organizationName; }
        }
        private string serialName;
        public string SerialName
        {
            get { return serialName; }
        }

        private XmlDocument applicationInfo;
        public XmlDocument ApplicationInfo
        {
            get { return applicationInfo; }
        }
        private XmlDocument licenseInfo;
        public XmlDocument LicenseInfo
        {
            get { return licenseInfo; }
        }
        private XmlDocument sessionInfo;
        public XmlDocument SessionInfo
        {
            get { return sessionInfo; }
            set { sessionInfo = value; }
        }
        private XmlDocument otherInfo;
        public XmlDocument OtherInfo
        {
            get { return otherInfo; }
            set { otherInfo = value; }
        }

        /// <summary>
        /// Takes name and version from the program's assembly; helpFile may be null.
        /// </summary>
        public DALROTIXInfo(string helpFile)
        {
            this.helpFile = helpFile;
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName name = program.GetName();
            applicationName = name.Name;
            versionName = name.Version.ToString();
            copyrightName = "";
            LicenseSetup("", "", "");
        }

        /// <summary>
        /// Sets the copyright and records the application in ApplicationInfo.
        /// </summary>
        public void ApplicationSetup(string copyright)
        {
            copyrightName = copyright;
            applicationInfo = InfoDocument("Application",
                "Name", applicationName, "Version", versionName, "Copyright", copyrightName, "HelpFile", helpFile);
        }

        /// <summary>
        /// Records who the program is licensed to.
        /// </summary>
        public void LicenseSetup(string user, string organization, string serial)
        {
            userName = user;
            organizationName = organization;
            serialName = serial;
            licenseInfo = InfoDocument("License", "User", user, "Organization", organization, "Serial", serial);
        }

        private static XmlDocument InfoDocument(string root, params string[] namesAndValues)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement top = doc.CreateElement(root);
            doc.AppendChild(top);
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                XmlElement element = doc.CreateElement(namesAndValues[i]);
                element.InnerText = namesAndValues[i + 1] ?? "";
                top.AppendChild(element);
            }
            return doc;
        }

        /// <summary>
        /// "Class.Method" of the caller of the method that calls this one.
        /// </summary>
        public static string MethodReference()
        {
            MethodBase method = new StackFrame(2).GetMethod();
            if (method == null)
            {
                return "";
            }
            return string.Format("{0}.{1}", method.DeclaringType == null ? "" : method.DeclaringType.Name, method.Name);
        }

        /// <summary>
        /// Adds a file to those saved with an error report.
        /// </summary>
        public static void AddErrorFile(DALROTIXErrorFile errorFile)
        {
            foreach (DALROTIXErrorFile known in errorFiles)
            {
                if (known.FileName == errorFile.FileName)
                {
                    return;
                }
            }
            errorFiles.Add(errorFile);
        }

        /// <summary>
        /// Copies the error files that exist into a folder, the document folder when it is null.
        /// </summary>
        public static void SaveErrorFiles(string folder)
        {
            if (folder == null)
            {
                folder = LocalDocumentPath;
            }
            Directory.CreateDirectory(folder);
            foreach (DALROTIXErrorFile errorFile in errorFiles)
            {
                if (File.Exists(errorFile.FileName))
                {
                    File.Copy(errorFile.FileName, Path.Combine(folder, Path.GetFileName(errorFile.FileName.Replace('\\', '/'))), true);
                }
            }
        }

        /// <summary>
        /// Writes a request or response document into the document folder.
        /// </summary>
        public static void exportXML(XmlDocument doc)
        {
            Directory.CreateDirectory(LocalDocumentPath);
            string fileName = Path.Combine(LocalDocumentPath, string.Format("XML{0:yyyyMMddHHmmssfff}.xml", DateTime.Now));
            for (int i = 1; File.Exists(fileName); i++)
            {
                fileName = Path.Combine(LocalDocumentPath, string.Format("XML{0:yyyyMMddHHmmssfff}_{1}.xml", DateTime.Now, i));
            }
            doc.Save(fileName);
        }
    }
}
