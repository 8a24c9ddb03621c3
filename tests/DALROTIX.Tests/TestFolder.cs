using System;
using System.IO;

namespace DALROTIX.Tests
{
    /// <summary>
    /// Gives each test a new empty folder and keeps the program's settings, log and document
    /// folders inside the test run's own folder.
    /// </summary>
    public static class TestFolder
    {
        private static readonly string root = Path.Combine(Path.GetTempPath(), "DALROTIXTests" + Guid.NewGuid().ToString("N"));

        static TestFolder()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            Environment.SetEnvironmentVariable("HOME", Path.Combine(root, "home"));
            Directory.CreateDirectory(Path.Combine(root, "home"));
        }

        public static string New()
        {
            string folder = Path.Combine(root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A copy of the sample company (from the output folder) in a new folder</summary>
        public static string CopySampleCompany()
        {
            string copy = Path.Combine(New(), "SampleCompany.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCompany.xml"), copy);
            return copy;
        }

        /// <summary>Sets the program's info and logger as a Main does</summary>
        public static void StartProgram(ENLogLevel level)
        {
            New();
            DALROTIXInfo.CurrentInfo = new DALROTIXInfo(null);
            DALROTIXInfo.CurrentInfo.DEFAULT_LOG_LEVEL = level;
            DALROTIXInfo.CurrentLogger = new DALROTIXLogger();
        }
    }
}
