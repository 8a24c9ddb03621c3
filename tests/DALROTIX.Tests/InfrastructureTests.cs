/*
 * Checks that the parameter base writes main-level and company-level elements, and that a new
 * instance on the same folder reads them back. Also checks that the current logger keeps or drops
 * entries by its level, and that the level can change between calls.
 */
using System.IO;
using Xunit;

namespace DALROTIX.Tests
{
    [Collection("Program")]
    public class InfrastructureTests
    {
        [Fact]
        public void ParmBaseSettingsAreWrittenAndReadBackByANewInstance()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            string folder = TestFolder.New();
            DALROTIXParmBase parm = new DALROTIXParmBase(folder, "Settings", null);
            parm.AddMainElement("Logging", "VERBOSE");
            parm.SetCompany("MELMELIA", "Sample Company");
            // AddCompanyElement comes after SetCompany, so Rounding is expected under the company
            // just set.
            parm.AddCompanyElement("Rounding", "N2");
            parm.WriteSettings();

            DALROTIXParmBase again = new DALROTIXParmBase(folder, "Settings", null);
            string value;
            Assert.True(again.FindElement(again.FindCompanyNode("Sample Company"), "Rounding", out value));
            Assert.Equal("N2", value);
            // Main-level elements sit under the document element, which is reached here through
            // the company node's owner document.
            Assert.True(again.FindElement(again.FindCompanyNode("Sample Company").OwnerDocument.DocumentElement, "Logging", out value));
            Assert.Equal("VERBOSE", value);
            // The company list is keyed by SetCompany's second argument, the display name, not the
            // first.
            Assert.Equal(new[] { "Sample Company" }, again.GetCompanyList().Keys);
        }

        [Fact]
        public void LoggerWritesWhatItsLevelLetsThroughAndDropsTheRest()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            BaseLogger logger = DALROTIXInfo.CurrentLogger;
            // Clearing the log first stops entries written by earlier tests in the collection from
            // satisfying the asserts.
            logger.clearLog();
            logger.logInfo("an info entry");
            logger.logError("an error entry");
            logger.logCritical("a critical entry");

            // Raising the level to CRITICAL drops the second error entry. Lowering it to VERBOSE
            // afterwards lets the second info entry through.
            logger.LogLevel = ENLogLevel.CRITICAL;
            logger.logError("a second error entry");
            logger.logCritical("a second critical entry");

            logger.LogLevel = ENLogLevel.VERBOSE;
            logger.logInfo("a second info entry");

            string log = File.ReadAllText(logger.LogFile.Replace('\\', '/'));
            Assert.DoesNotContain("an info entry", log);
            Assert.Contains("[ERROR]", log);
            Assert.Contains("an error entry", log);
            Assert.Contains("a critical entry", log);
            Assert.DoesNotContain("a second error entry", log);
            Assert.Contains("a second critical entry", log);
            Assert.Contains("a second info entry", log);
            // Each entry is expected to name the class and method that logged it.
            Assert.Contains("InfrastructureTests.LoggerWritesWhatItsLevelLetsThroughAndDropsTheRest", log);
        }
    }
}
