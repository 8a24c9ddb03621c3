/*
 * Writes leveled, timestamped text lines to a per-application log file and rolls it into an "Old"
 * copy when it grows past a size limit. The constructor builds both file paths, calls
 * InitializeLog to create the directory and file, and registers the file with DALROTIXInfo. Every
 * public logging method funnels into the private log, which checks the request against the current
 * level, rolls the file over if needed, and appends one line, closing the writer each time. IsInit
 * gates all writing and is set only when InitializeLog succeeds. readLog and viewLog expose the
 * finished file as XML or through Process.Start.
 */
using System;
using System.IO;
using System.Xml;

#pragma warning disable 1591

namespace DALROTIX
{
    public class BaseLogger
    {
        /// <summary>
        /// Stays false until InitializeLog finishes every step; log writes nothing while it is
        /// false.
        /// </summary>
        private bool _IsInit;
        /// <summary>
        /// After a failed InitializeLog this holds that exception's message; otherwise it keeps the
        /// constructor's placeholder text.
        /// </summary>
        private string _LogErrorMessage;
        public bool IsInit
        {
            get
            {
                return _IsInit;
            }

            set
            {
                _IsInit = value;
            }
        }

        public string LogErrorMessage
        {
            get
            {
                return _LogErrorMessage;
            }

            set
            {
                _LogErrorMessage = value;
            }
        }

        public BaseLogger(string filename, ENLogLevel startLogLevel)
        {
            IsInit = false;
            LogErrorMessage = "Logger not initialized";

            // Timestamps from nowLong use local time while this is false.
            useUTC = false;
            _productName    = DALROTIXInfo.CurrentInfo.ApplicationName;
            _productVersion = DALROTIXInfo.CurrentInfo.VersionName;
            // Cached once here; InitializeLog and the rollover comparison in checkLogFileSize use
            // this copy.
            _maxLogFileSize = DALROTIXInfo.CurrentInfo.MAX_LOG_FILESIZE;

            // Save Log level
            _logLevel = startLogLevel;

            // Make sure name has no spaces 
            _logFileName    = string.Format("{0}\\{1}Log.txt", DALROTIXInfo.LocalParmPath , filename.Replace(" ", ""));
            // Spaces are removed from the name, so with LocalParmPath "C:\P" and filename "My App"
            // the paths are "C:\P\MyAppLog.txt" and "C:\P\MyAppLogOld.txt".
            _oldLogFileName = string.Format("{0}\\{1}LogOld.txt", DALROTIXInfo.LocalParmPath, filename.Replace(" ", ""));

            // The level and both paths must be set before this call, because InitializeLog and the
            // header it writes read them.
            InitializeLog();

            // Add Logger Error File
            DALROTIXInfo.AddErrorFile(new DALROTIXErrorFile(_logFileName));
        }

        /// <summary>
        /// LogLevel of DALROTIXLogger
        /// </summary>
        public ENLogLevel LogLevel
        {
            get { return _logLevel; }
            set
            {
                bool result;
                // A changed level writes a header through logHeader, and ALWAYS entries pass every
                // filter, so the file records the new level. Setting the same value again writes
                // nothing.
                if (value != _logLevel) 
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                // The field is updated before the header is written, so the header shows the new
                // level.
                _logLevel = value;
                // Only write to log file if new Level gets set (this is to suppress repeated TimeChange Events)
                if (result)
                {
                    logHeader();
                }
            }
        }

        /// <summary>
        /// Name of Log file
        /// </summary>
        public string LogFile
        {
            get { return _logFileName; }
        }

        /// <summary>
        /// Clear Log File and write header
        /// </summary>
        public void clearLog()
        {
            // Only an existing file is cleared. CreateText truncates it to zero length, and then
            // the header is written again.
            if (File.Exists(_logFileName))
            {
                _str = File.CreateText(_logFileName);
                _str.Close();
                logHeader();
            }
        }

        /// <summary>
        /// Translate a string into a _logLevel defined in DALROTIXLogger.
        /// </summary>
        /// <param name="inlevel"></param>
        /// <returns></returns>
        public static ENLogLevel loglevelTrans(string inlevel)
        {
            // Matching is exact and case-sensitive, so "error", an unknown word or null all fall
            // to the default and give CRITICAL.
            switch (inlevel)
            {
                case "ERROR":
                    return ENLogLevel.ERROR;
                case "VERBOSE":
                    return ENLogLevel.VERBOSE;
                case "NONE":
                    return ENLogLevel.NONE;
                default:
                    return ENLogLevel.CRITICAL;
            }
        }

        /// <summary>
        /// Returns the log as a Log root with one line element per text line. Setting InnerText
        /// escapes characters such as '&lt;', so log text cannot break the XML.
        /// </summary>
        public XmlDocument readLog()
        {
            // Create Document with DOM objects
            XmlDocument doc = new XmlDocument();

            // Create document root with an XmlElement whose tag is "Log".
            XmlElement root = doc.CreateElement("Log");
            doc.AppendChild(root);

            // If the file cannot be opened or read, the exception is swallowed. The caller then
            // gets an empty Log root or only the lines read before the failure.
            try
            {
                //read in line by line to avoid any special character parsing errors
                XmlElement line;
                using (StreamReader sr = File.OpenText(_logFileName))
                {
                    string s = "";
                    while ((s = sr.ReadLine()) != null)
                    {

                        line = doc.CreateElement("line");
                        line.InnerText = s;

                        root.AppendChild(line);
                    }
                }
            }
            catch
            {
            }
            // Return log as XML (for viewing, etc.)
            return doc;
        }

        /// <summary>
        /// put log on desktop
        /// </summary>
        /// <returns></returns>
        public bool viewLog(out string message)
        {
            // The path itself is passed to Process.Start, so the file opens in whatever program is
            // associated with .txt files.
            message = "";
            bool result = true;
            try
            {
                System.Diagnostics.Process.Start(_logFileName);
            }
            catch (Exception ex)
            {
                // trap 'The system cannot find the file specified.'
                if (ex.Message.IndexOf("The system cannot find the file specified") >= 0)
                {
                    // Try to create the file
                    try
                    {
                        // A missing file is recreated (header included) and opened once more. If
                        // that fails too, message quotes the first exception.
                        InitializeLog();
                        System.Diagnostics.Process.Start(_logFileName);
                    }
                    catch
                    {
                        result = false;
                        message = string.Format("Cannot view log: {0}", ex.Message);
                    }
                }
                else
                {
                    result = false;
                    message = string.Format("Cannot view log: {0}", ex.Message);
                }
            }

            return result;
        }

        //-----------------------------------

        /// <summary>
        ///  log for all logging level
        /// </summary>
        public void logAll(ENLogRequest inLogLevel, string logText)
        {
            string message;
            // When the caller gives no method name, the method column comes from
            // DALROTIXInfo.MethodReference(). The result and message of log are discarded, as they
            // are in all the public wrappers.
            log(inLogLevel, DALROTIXInfo.MethodReference(), logText, out message);
        }

        /// <summary>
        ///  log for all logging level
        /// </summary>
        public void logAll(ENLogRequest inLogLevel, string method, string logText)
        {
            string message;
            log(inLogLevel, method, logText, out message);
        }

        public void logAll(ENLogRequest inLogLevel, params XmlDocument[] inDoc)
        {
            // Documents are logged with an empty leading message.
            logAll(inLogLevel, "", inDoc);
        }

        /// <summary>
        /// inMessage + Document
        /// </summary>
        /// <param name="inLogLevel"></param>
        /// <param name="inMessage"></param>
        /// <param name="inDoc"></param>
        public void logAll(ENLogRequest inLogLevel, string inMessage, params XmlDocument[] inDoc)
        {
            // For example, message "Req" plus two documents gives "Req", then for each non-null
            // document a line of '=' and its indented XML, then one closing line of '^'. A null
            // array or an empty array leaves just the message. Null entries are skipped, but the
            // closing line is still added.
            string logText = inMessage;
            if (null != inDoc)
            {
                if (inDoc.Length > 0)
                {
                    foreach (var item in inDoc)
                    {
                        if (null != item)
                        {
                            logText = string.Format("{0}{1}=============================={1}{2}", logText, Environment.NewLine, createLogXML(item));
                        }
                    }
                    logText = string.Format("{0}{1}^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^", logText, Environment.NewLine);
                }
            }
            string message;
            log(inLogLevel, DALROTIXInfo.MethodReference(), logText, out message);
        }
        /// <summary>
        /// 格式化输出
        /// </summary>
        /// <param name="inDoc"></param>
        /// <returns></returns>
        private static string createLogXML(XmlDocument inDoc)
        {
            // Return log as XML (for viewing, etc.)
            string strRtn = "";

            if (null == inDoc)
            {
                return strRtn;
            }

            // The document is written indented into a UTF-16 memory stream and read back as text.
            System.IO.MemoryStream oMemoryStream   = new System.IO.MemoryStream();
            XmlTextWriter          oXmlTextWriter  = new XmlTextWriter(oMemoryStream, System.Text.Encoding.Unicode);

            try
            {   
                oXmlTextWriter.Formatting = Formatting.Indented;
                inDoc.WriteContentTo(oXmlTextWriter);
                oXmlTextWriter.Flush();

                oMemoryStream.Flush();
                // Rewinding is required, because ReadToEnd from the write position would return
                // nothing.
                oMemoryStream.Position = 0;

                System.IO.StreamReader oStreamReader = new System.IO.StreamReader(oMemoryStream);
                strRtn = oStreamReader.ReadToEnd();
            }
            catch (XmlException)
            {
                // If XML writing fails, the unindented InnerXml is used instead. Other exception
                // types propagate to the caller.
                strRtn = inDoc.InnerXml;
            }
            oMemoryStream.Close();
            oXmlTextWriter.Close();

            return strRtn;
        }
        /// <summary>
        /// Log CRITICAL
        /// </summary>
        public void logCritical(string logText)
        {
            string message;
            // Written unless the level is NONE.
            log(ENLogRequest.CRITICAL, DALROTIXInfo.MethodReference(), logText, out message);
        }

        /// <summary>
        /// Log Error
        /// </summary>
        public void logError(string logText)
        {
            string message;
            // Written unless the level is NONE or CRITICAL.
            log(ENLogRequest.ERROR, DALROTIXInfo.MethodReference(), logText, out message);
        }

        /// <summary>
        /// Log INFO
        /// </summary>
        public void logInfo(string logText)
        {
            string message;
            // Written only at VERBOSE.
            log(ENLogRequest.INFO, DALROTIXInfo.MethodReference(), logText, out message);
        }

        /// <summary>
        /// Log ALWAYS
        /// </summary>
        public void logAlways(string logText)
        {
            string message;
            // ALWAYS has no level check, so it is written even at NONE, labelled [INFO].
            log(ENLogRequest.ALWAYS, DALROTIXInfo.MethodReference(), logText, out message);
        }

        /// <summary>
        /// Log logText for a given logging level
        /// </summary>
        /// <param name="inLogLevel"></param>
        /// <param name="method"></param>
        /// <param name="logText"></param>
        private bool log(ENLogRequest inLogLevel, string method, string logText, out string message)
        {
            // A request that is filtered out returns true with an empty message and never touches
            // the file. At level ERROR, for example, CRITICAL and ERROR requests are written but
            // INFO requests are not.
            message = "";
            string header;

            bool result = true;

            switch (inLogLevel)
            {
                case ENLogRequest.CRITICAL:
                    if (_logLevel == ENLogLevel.NONE)
                    {
                        return result;
                    }
                    header = "[CRITICAL]";
                    break;

                case ENLogRequest.ERROR:
                    if ((_logLevel == ENLogLevel.NONE) || (_logLevel == ENLogLevel.CRITICAL))
                    {
                        return result;
                    }
                    header = "[ERROR]";
                    break;

                case ENLogRequest.ALWAYS:
                    header = "[INFO]";
                    break;

                case ENLogRequest.INFO:
                // Any other request value is treated as INFO.
                default:
                    if (_logLevel != ENLogLevel.VERBOSE)
                    {
                        return result;
                    }
                    header = "[INFO]";
                    break;
            }

            try 
            {

                // Before a successful InitializeLog nothing is written, and the result stays true.
                if (IsInit)
                {
                    // The size check runs first, so after a rollover this entry lands at the top
                    // of the fresh file.
                    checkLogFileSize();

                    _str = File.AppendText(_logFileName);
                    // Header and method run together, e.g. "<long date> - <time>: [ERROR]Save :
                    // disk full". Header lines pass an empty method and read "[INFO] : ...".
                    string logOut = string.Format("{0}: {1}{2} : {3}", nowLong(), header, method, logText);
                    _str.WriteLine(logOut);
                    // The writer is opened and closed per entry, so the file is not held between
                    // calls.
                    _str.Close();

                }
            }
            catch (Exception ex)
            {
                // trap 'Error opening the file'
                if (ex.Message.IndexOf("Could not find file") >= 0)
                {
                    // Try to create the file
                    try
                    {
                        // On a "Could not find file" message the file is recreated, but the entry
                        // being logged is not written again. Any other exception is swallowed, and
                        // the result stays true.
                        InitializeLog();
                    }
                    catch
                    {
                        result = false;
                        message = string.Format("[DALROTIXLogger.Log] Unable to create save log entry:\n{0}\n\nLog Text:\n{1}", ex.Message, logText);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get long data and time for meassge, i.e. 
        ///  "Dienstag, 15. Januar 2008 08:57
        /// </summary>
        /// <returns></returns>
        private string nowLong()
        {
            // The long date plus the short time form give minute resolution, in the current
            // culture's format.
            DateTime now;
            if (useUTC)
            {
                now = DateTime.Now.ToUniversalTime();
                return string.Format("{0} - {1} UTC  ", now.ToLongDateString(), now.ToShortTimeString());
            }

            now = DateTime.Now;
            return string.Format("{0} - {1}", now.ToLongDateString(), now.ToShortTimeString());
        }

        /// <summary>
        /// Check Log File Size and issue a rename
        /// </summary>
        private void checkLogFileSize()
        {
            // get info about log file
            FileInfo logFileInfo = new FileInfo(_logFileName);
            // Length throws when the file is missing; that exception reaches the catch in log.
            long logFileSize = logFileInfo.Length;

            // The limit is read fresh on each call. A value of 0 sets the level to NONE and a
            // negative value sets CRITICAL; both return without rolling over, and a level change
            // writes a header.
            long maxLogFileSize = DALROTIXInfo.CurrentInfo.MAX_LOG_FILESIZE;
            if (maxLogFileSize == 0)
            {
                LogLevel = ENLogLevel.NONE;
                return;
            }
            else if (maxLogFileSize < 0)
            {
                LogLevel = ENLogLevel.CRITICAL;
                return;
            }
            // The comparison uses the value cached at construction. With a limit of 100000, a
            // 100500-byte file is rolled over.
            if (logFileSize > _maxLogFileSize)
            {
                // Delete existing log
                try
                {
                    // Any earlier backup is removed so that the rename target is free; failures
                    // are ignored.
                    File.Delete(_oldLogFileName);
                }
                catch { }
                // move it
                try
                {
                    // If the rename fails, the method returns and entries keep being appended to
                    // the current file.
                    File.Move(_logFileName, _oldLogFileName);
                }
                catch
                {
                    // The file could not be moved aside, so keep writing to the current one.
                    return;
                }
                // start a new one
                try
                {
                    // The fresh file holds only the header lines, so the nested size check inside
                    // log does not normally roll it again. The note about the rename appears only
                    // at VERBOSE.
                    InitializeLog();
                    string message;
                    log(ENLogRequest.INFO,
                        DALROTIXInfo.MethodReference(), 
                        "Log file full, start new log and rename old log to " + _oldLogFileName,
                        out message);
                }
                catch { }
            }
        }

        /// <summary>
        /// Initialize log file
        /// </summary>
        private void InitializeLog()
        {
            // Creates the directory and file if missing, writes the header, and sets IsInit. It is
            // called from the constructor, from viewLog and log when the file has vanished, and
            // after a rollover.
            string message;
            // make sure the directory exists
            string dir = Path.GetDirectoryName(_logFileName);
            
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // create a new log file if it does not exist
                if (File.Exists(_logFileName))
                {
                    // AppendText or CreateText followed by Close only makes sure the file exists;
                    // existing content is never truncated here.
                    _str = File.AppendText(_logFileName);
                }
                else
                {
                    _str = File.CreateText(_logFileName);
                }
                _str.Close();

                // On the first call IsInit is still false, so log skips these header lines and the
                // size note below. On later calls IsInit is already true, and they are written.
                logHeader();
                // A limit of 1024 bytes or less switches logging off; for example, 512 sets the
                // level to NONE.
                if (_maxLogFileSize <= 1024 && _logLevel != ENLogLevel.NONE)
                {
                    log(ENLogRequest.INFO, DALROTIXInfo.MethodReference(), string.Format("Log file size only {0} bytes. Setting LogLevel to NONE for no logging.", _maxLogFileSize), out message);
                    LogLevel = ENLogLevel.NONE;
                }
                // Reached only when every step above succeeded.
                IsInit = true;
            }
            catch (Exception ex)
            {
                // Any failure leaves IsInit false, which stops all writes, and keeps the reason in
                // LogErrorMessage.
                IsInit = false;
                LogErrorMessage = ex.Message;
            }
        }

        private void logHeader()
        {
            string message;
            // Both lines are ALWAYS requests with an empty method column, so they pass at any
            // level. They record the time, the product name and version, and the current level.
            log(ENLogRequest.ALWAYS, "", "Log file initialized at " + nowLong(), out message);
            log(ENLogRequest.ALWAYS, "",
                string.Format("\"{0}\" version: {1}, has been initialized with its logging status to _logLevel = {2}.", _productName, _productVersion, _logLevel),
                out message);
        }

        /* private members */
        private string _productName;
        private string _productVersion;
        private string _logFileName;
        private string _oldLogFileName;
        /// <summary>
        /// Taken from DALROTIXInfo in the constructor and compared in InitializeLog and
        /// checkLogFileSize.
        /// </summary>
        private int _maxLogFileSize;
        private ENLogLevel _logLevel;
        /// <summary>
        /// Reassigned for each file operation and closed right after, so it never stays open
        /// between calls.
        /// </summary>
        private StreamWriter _str;
        private bool useUTC;
    }

    public class DALROTIXLogger : BaseLogger
    {
        /// <summary>
        /// Names the log after the application name (spaces removed) and starts at the default
        /// level from DALROTIXInfo.CurrentInfo.
        /// </summary>
        public DALROTIXLogger()
            : base(DALROTIXInfo.CurrentInfo.ApplicationName, DALROTIXInfo.CurrentInfo.DEFAULT_LOG_LEVEL)
        {
        }
    }
}
