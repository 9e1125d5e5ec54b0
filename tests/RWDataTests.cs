/*
 * Tests RWData against a local MySQL server and against ini files in a temporary directory. The
 * server tests log in as repair on localhost and expect a repairtest database holding an items
 * table.
 */
namespace MysqlRepairUI
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    // one class: its tests run one after another, as ExecuteMysqlCheck ends other connections
    public class RWDataServerTests
    {
        private RWData NewRWData(string sPassword)
        {
            return NewRWData(new RWData(), sPassword);
        }

        private RWData NewRWData(RWData cRWData, string sPassword)
        {
            cRWData.SetHostName("localhost");
            cRWData.SetUserName("repair");
            cRWData.SetPassword(sPassword);

            return cRWData;
        }

        private string RunMysqlCheck(RWData cRWData)
        {
            TextBox tbInfo = new TextBox();

            cRWData.ExecuteMysqlCheck(tbInfo);

            return tbInfo.Text;
        }

        [Fact]
        public void GetDatabasesListsTestDatabase()
        {
            Assert.Contains("repairtest", NewRWData("repair").GetDatabases());
            Assert.Contains("repairtest", NewRWData(new RWData(new Container()), "repair").GetDatabases());
        }

        [Fact]
        public void ExecuteMysqlCheckRepairsAndEndsOtherConnections()
        {
            RWData cRWData = NewRWData("repair");
            // Opens a second client connection that would idle for 60 seconds, giving
            // ExecuteMysqlCheck another connection to end.
            StreamReader stOutputFromSleep = new ProcessManager().ExecuteProcess("mysql", " --user=repair --password=repair -e\"select sleep(60)\"", false);

            // Gives the sleeping connection time to appear in the process list.
            Thread.Sleep(1000);
            cRWData.SetDBOption("repairtest", false);
            cRWData.SetActionType(true, false, false, false);
            string sInfo = RunMysqlCheck(cRWData);

            // Accepts the table line with or without a status label.
            Assert.Matches(@"repairtest\.items\s+(status\s+: )?OK", sInfo);
            // ReadToEnd waits for the client to exit, and empty output means its query was cut off
            // before a result was printed.
            Assert.Equal("", stOutputFromSleep.ReadToEnd());
        }

        [Fact]
        public void ExecuteMysqlCheckAllDatabasesReachesMysqlTables()
        {
            RWData cRWData = NewRWData("repair");

            cRWData.SetDBOption("", true);
            cRWData.SetActionType(false, true, false, false);

            // Only a run over all databases reaches the mysql system schema.
            Assert.Contains("mysql.db", RunMysqlCheck(cRWData));
        }

        [Fact]
        public void ExecuteMysqlCheckWithWrongPasswordReportsDeadServer()
        {
            Assert.Equal("server is dead!", RunMysqlCheck(NewRWData("wrong")));
        }
    }

    public class RWDataIniTests
    {
        [Fact]
        public void GetDefaultDBNameReadsDbPrefix()
        {
            string sOldDir = Environment.CurrentDirectory;
            string sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Directory.CreateDirectory(Path.Combine(sDir, "data"));
            try
            {
                Environment.CurrentDirectory = sDir;
                // A fresh directory with no station.ini yields an empty name.
                Assert.Equal("", new RWData().GetDefaultDBName());

                // Only the DBDirectory under StationInfo counts. It is matched despite spaces in
                // the section name and a lowercase, indented key, and the same key under Other
                // must be skipped.
                File.WriteAllText("station.ini", "[Other]\nDBDirectory=/nowhere\n[ StationInfo ]\n dbdirectory = " + Path.Combine(sDir, "data") + "\n");
                // The padded value is expected back trimmed, as shop.
                File.WriteAllText(Path.Combine(sDir, "data", "windent.ini"), "[DATABASE MANAGER]\nDbPrefix= shop \n");
                Assert.Equal("shop", new RWData().GetDefaultDBName());
            }
            finally
            {
                // Restored first, so the temporary directory is no longer the working directory
                // when it is deleted.
                Environment.CurrentDirectory = sOldDir;
                Directory.Delete(sDir, true);
            }
        }
    }
}
