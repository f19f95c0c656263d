using System;
using System.IO;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Sources.SourcesData;

namespace Velvario.Tests.Sources
{
    // Project Online (a user name with "@"): the claims sign-on and the client object model, through
    // the stand-in (stubs/ProjectServer in its 2007 mode, with its sign-in service) on 127.0.0.1.
    public class ProjectOnlineTests : IDisposable
    {
        private const string User = "pm@contoso.example";
        private readonly string db = CreateSmallProject();
        private readonly Velvario.Stubs.ProjectServer.ProjectServer server;

        public ProjectOnlineTests()
        {
            // The third argument starts the PSI mode; the user name holds "@", which makes this
            // the online logon through the claims sign-on.
            server = ProjectServerTests.StartServer(db, User, true);
            // SignInUrl is static and shared by every test. Each constructor sets it again to the
            // sign-in service of that test's own server.
            MsOnlineClaimsHelper.SignInUrl = server.Url + "/signin";
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(db);
        }

        private MPPCentral Logon(string password, out bool taken, out string error)
        {
            MPPCentral central = new MPPCentral();
            // The connection must test as PS_VALID before the logon, as in the tests of
            // ProjectServerTests.
            Assert.Equal(MPPCentral.PS_VALID, central.TestConnection(server.Url, true));
            taken = central.LogonToPS(server.Url, false, User, password, out error);
            return central;
        }

        [Fact]
        public void LogsOnWithAnOnlineUserListsItsProjectsAndLoadsOne()
        {
            bool taken;
            string error;
            MPPCentral central = Logon("secret", out taken, out error);
            Assert.True(taken, error);
            Assert.True(central.IsOnline);
            ProjectServerTests.AssertSmallProject(central);
        }

        [Fact]
        public void LogonWithAWrongPasswordIsRefused()
        {
            bool taken;
            string error;
            MPPCentral central = Logon("wrong", out taken, out error);
            Assert.False(taken);
            Assert.False(central.Authenticated);
            // A refused online logon passes the HTTP 401 status text up in the error.
            Assert.Contains("(401) Unauthorized", error);
            // On refusal the static logon returns null and does not throw.
            Assert.Null(MPPCentral.LogonPSOnline(server.Url, User, "wrong"));
        }

        [Fact]
        public void OtherCallersListTheProjectsThroughTheStaticLogon()
        {
            object instance;
            // GetMppFiles maps a project number, as a string key, to the project's name. It also
            // hands back an MPPCentral through instance.
            Assert.Equal("Small", MPPCentral.GetMppFiles(MPPCentral.LogonPSOnline(server.Url, User, "secret"), out instance)["1"]);
            Assert.Equal("Small", ((MPPCentral)instance).GetProjectName(1));
        }
    }
}
