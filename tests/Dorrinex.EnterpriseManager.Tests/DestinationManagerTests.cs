/*
 * Checks DestinationManager's resolution of $(...) variables against a temp tomain.ini, and its
 * name table. The manager is created while the temp installation is current, and the previous
 * configuration name is restored immediately. Every later assertion therefore runs with another
 * configuration current.
 */
using System;
using System.IO;
using Dorrinex.EnterpriseManager.CLI.Base;
using Xunit;
using EmtApp = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    [Collection("Application")]
    public class DestinationManagerTests
    {
        [Fact]
        public void GetParsedDestination_ResolvesNestedVariablesOfTheChosenDatabase_KeepsUnknownOnes()
        {
            var inst = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // ldb_Standard nests variables: ZMISDATA refers to $(ZMIS), and DataPath uses the
            // lower-case $(zmisdata).
            File.WriteAllText(Path.Combine(inst, "tomain.ini"),
                "[ldb_Alt]\r\nAccessPath=c:\\alt\r\nDataPath=c:\\alt\\data\r\n" +
                "[ldb_Standard]\r\nZMISDATA=$(ZMIS)\\daten\r\nAccessPath=$(ZMISDATA)\\access\r\nDataPath=$(zmisdata)\\data\r\n");
            var previous = EmtApp.Instance.CurrentConfigurationName;
            EmtApp.Instance.SetCurrentConfiguration("DestinationManagerTests", inst, inst);
            var dm = new DestinationManager();
            EmtApp.Instance.CurrentConfigurationName = previous;

            // Before a database is chosen, $(DataPath) stays as written.
            Assert.Equal("$(DataPath)\\x", dm.GetParsedDestination("$(DataPath)\\x"));
            Assert.Equal(inst + "\\reports", dm.GetValue(DestinationManager.Destination.ReportPortalDir));
            dm.SetCurrentDBPath(inst + "/daten/access/"); // written with the other separator, as a file dialog gives it
            // Names match regardless of case, the parts between semicolons resolve one by one, and
            // an unknown variable is kept as it stands.
            Assert.Equal(inst + "\\daten\\data\\x;$(Unbekannt);" + inst + "\\config",
                dm.GetParsedDestination("$(Datapath)\\x;$(Unbekannt);$(CONFIG)"));
            // The report folder moves below daten once the standard database is chosen.
            Assert.Equal(inst + "\\daten\\reports", dm.GetValue(DestinationManager.Destination.ReportPortalDir));
            // Unlike GetParsedDestination, GetValue gives an empty string for an unknown name.
            Assert.Equal("", dm.GetValue("Unbekannt"));
            dm.Dispose();
            // Once the manager is disposed, resolution yields null.
            Assert.Null(dm.GetParsedDestination("$(ZMIS)"));
            Directory.Delete(inst, true);
        }

        [Fact]
        public void GetDestString_GivesUpperCaseNames()
        {
            Assert.Equal("", DestinationManager.GetDestString(DestinationManager.Destination.None));
            Assert.Equal("WACDATEN", DestinationManager.GetDestString(DestinationManager.Destination.WacDaten));
            // An undefined enum value throws rather than giving an empty string.
            Assert.Throws<NullReferenceException>(() => DestinationManager.GetDestString((DestinationManager.Destination)99));
        }
    }
}
