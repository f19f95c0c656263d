using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Sources.SourcesData;

namespace Velvario.Tests.Sources
{
    // Project Server 2003 and 2007 (PSI) through the stand-in (stubs/ProjectServer) on 127.0.0.1,
    // whose projects are the MSP_* tables of an SQLite database.
    public class ProjectServerTests : IDisposable
    {
        private readonly string db = CreateSmallProject();
        private Velvario.Stubs.ProjectServer.ProjectServer server;

        private void StartServer(bool psi)
        {
            server = StartServer(db, "alice", psi);
        }

        // The stand-in on a free port, serving the database to the account user (password "secret").
        internal static Velvario.Stubs.ProjectServer.ProjectServer StartServer(string db, string user, bool psi)
        {
            // Port 0 lets the system pick a free port. The probe is stopped at once so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The password is always "secret". Tests log on with it to succeed and with any other
            // word to be refused.
            Velvario.Stubs.ProjectServer.ProjectServer server = new Velvario.Stubs.ProjectServer.ProjectServer(port, db, user, "secret", psi);
            server.Start();
            return server;
        }

        public void Dispose()
        {
            // A test may fail before StartServer runs, which leaves server null.
            if (server != null)
                server.Dispose();
            // xunit makes a new instance for each test, so each test gets its own temporary
            // database and deletes it.
            File.Delete(db);
        }

        /// <summary>
        /// Also used by ProjectOnlineTests, so both logon paths must yield the same project.
        /// </summary>
        internal static void AssertSmallProject(MPPCentral central)
        {
            Assert.Single(central.GetProjects());
            Assert.Equal("Small", central.GetProjectName(1));
            MPPFile file = NewFile();
            // Project number 1 is the PROJ_ID of the small project.
            file.LoadMSPCentral(central, 1);
            Task build = TaskNamed(file, "Build");
            // Start.Date keeps the time of day (8:00 here). It is not cut to midnight.
            Assert.Equal(new DateTime(2024, 1, 10, 8, 0, 0), build.Start.Date);
            Assert.Equal(new[] { "Design" }, PredecessorNames(build));
            Assert.Equal(new[] { "Ann" }, AssignedNames(build));
        }

        [Fact]
        public void LogsOnToA2003ServerListsItsProjectsAndLoadsOne()
        {
            StartServer(false);
            MPPCentral central = new MPPCentral();
            Assert.Equal(MPPCentral.PS_VALID, central.TestConnection(server.Url, true));
            // The 2003 mode goes with LogonToProjectServer and the PSI mode with LogonToPS.
            Assert.Equal(ServerVersion.Project2003, central.Version);
            string error;
            Assert.True(central.LogonToProjectServer(server.Url, false, "alice", "secret", out error));
            AssertSmallProject(central);
        }

        [Fact]
        public void LogsOnToAPsiServerListsItsProjectsAndLoadsOne()
        {
            StartServer(true);
            MPPCentral central = new MPPCentral();
            Assert.Equal(MPPCentral.PS_VALID, central.TestConnection(server.Url, true));
            Assert.Equal(ServerVersion.Project2007, central.Version);
            string error;
            Assert.True(central.LogonToPS(server.Url, false, "alice", "secret", out error));
            AssertSmallProject(central);
        }

        [Fact]
        public void APsiTaskWithoutAResourceKeepsItsAssignment()
        {
            // Design has no resource: its assignment names none of the project's resources.
            using (OdbcConnection conn = new OdbcConnection(ConnectionString(db)))
            {
                conn.Open();
                // The row goes in before the server starts. RES_UID -65535 matches no
                // MSP_RESOURCES row, and ASSN_UID 2 follows Build's assignment 1.
                Insert(conn, "MSP_ASSIGNMENTS", "PROJ_ID", 1, "ASSN_UID", 2, "TASK_UID", 1, "RES_UID", -65535, "ASSN_UNITS", 1.0, "ASSN_WORK", 0.0);
            }
            StartServer(true);
            MPPCentral central = new MPPCentral();
            Assert.Equal(MPPCentral.PS_VALID, central.TestConnection(server.Url, true));
            string error;
            Assert.True(central.LogonToPS(server.Url, false, "alice", "secret", out error));
            Assert.Single(central.GetProjects());
            MPPFile file = NewFile();
            file.LoadMSPCentral(central, 1);
            ResourceAssignment design = Assert.Single(TaskNamed(file, "Design").ResourceAssignments.Cast<ResourceAssignment>());
            Assert.Null(design.Resource);
            // With no resource, the peak units still equal the assignment's own units.
            Assert.Equal(design.Units.Percent, design.AssignmentPeakUnits);
        }

        [Fact]
        public void LogonWithAWrongPasswordIsRefused()
        {
            StartServer(false);
            MPPCentral central = new MPPCentral();
            string error;
            Assert.False(central.LogonToProjectServer(server.Url, false, "alice", "wrong", out error));
            Assert.False(central.Authenticated);
            // The text of this refusal is not pinned, unlike the 401 of the online logon.
            Assert.NotEqual("", error);
        }
    }
}
