using System;
using System.IO;
using System.Linq;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Sources.SourcesData;

namespace Velvario.Tests.Sources
{
    // ODBC project databases: the MSP_* schema in a real SQLite database through unixODBC.
    public class OdbcTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string db = CreateSmallProject();

        public void Dispose()
        {
            File.Delete(db);
        }

        [Fact]
        public void LoadOdbcReadsBackTheStoredProject()
        {
            MPPFile file = NewFile();
            file.LoadODBC(ConnectionString(db), "Small", false);
            Task design = TaskNamed(file, "Design");
            Task build = TaskNamed(file, "Build");
            Assert.Equal(new DateTime(2024, 1, 8, 8, 0, 0), design.Start.Date);
            Assert.Equal(new DateTime(2024, 1, 12, 17, 0, 0), build.Finish.Date);
            Assert.Equal(new[] { "Design" }, PredecessorNames(build));
            Assert.Equal(new[] { "Ann" }, AssignedNames(build));
            Assert.Contains(file.AllResources.Cast<Resource>(), r => r.Name == "Ann");
            // A database holds no views: the viewers open the project in the standard ones.
            Assert.Equal(ScreenTypes.GANTT_CHART, file.Views["Gantt Chart"].ScreenType);
        }

        [Fact]
        public void ProjectIdByNameFindsOnlyStoredNames()
        {
            Assert.Equal(1, MPPODBC.ProjectIDByName(ConnectionString(db), "Small"));
            // A name containing quotes and an OR clause is matched as plain text, so it finds no
            // project and gives -1.
            Assert.Equal(-1, MPPODBC.ProjectIDByName(ConnectionString(db), "Small' OR '1'='1"));
        }

        [Fact]
        public void LoadOdbcReportsADatabaseWithoutTheTables()
        {
            // The unique name keeps runs apart. File.Delete does nothing when the file was never
            // created.
            string empty = Path.Combine(Path.GetTempPath(), "sources-empty-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                // Any exception type is accepted; only the message prefix is checked.
                Exception e = Assert.ThrowsAny<Exception>(() => NewFile().LoadODBC(ConnectionString(empty), 1));
                Assert.StartsWith("ODBC Process: ", e.Message);
            }
            finally
            {
                File.Delete(empty);
            }
        }
    }
}
