/*
 * Sends an MPP file to one processing routine, chosen by the server version and the online flag,
 * then clears the file's path. It also holds connection state for the rest of the partial class:
 * credentials, session cookie, connection string and web service and client-context handles.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using System;
    using System.Collections;
    using System.Data.SqlClient;
    using Velvario.ZENBETRO.PDSProxy;
    using Velvario.ZENBETRO.PSILoginForms;
    using Velvario.ZENBETRO.PSILoginWindows;
    using Velvario.ZENBETRO.PSIProject;
    using Velvario.ZENBETRO.PSIResource;
    using Velvario.ZENBETRO.PSIWinProj;
  using System.Net;

    public partial class MPPCentral
    {
        public const uint PS_VALID = 0;
        public const uint PS_DATABASE_ERROR = 0x8C040003;
        public const uint PS_CONNECTION_ERROR = uint.MaxValue;
        private const ushort TASKS = 2;
        private const ushort RESOURCES = 3;
        private const ushort PROPS_2 = 7;
        private System.Net.ICredentials credentials;
        private SortedList Binary;

        internal void Process(MPPFile file, int _ProjectID)
        { 
          // The two version checks are separate ifs, so a version matching neither processes
          // nothing, yet the path is still cleared below.
          if (Version == ServerVersion.Project2003)
          {
            Process2003(file, _ProjectID);
          }
          if (Version == ServerVersion.Project2007)
          {
            if (IsOnline)
            {
              ProcessOnline(file, _ProjectID);
            }
            else
            { // process on premises
              Process2007(file, _ProjectID);
            }

          }

          file.Path = "";

        }

        public bool Authenticated
        {
          // True once mCookie holds any non-empty string; a new instance starts unauthenticated
          // because mCookie starts empty.
          get { return mCookie != System.String.Empty; }
        }
        public string mCookie = "";
        /// <summary>
        /// Created with the instance, so it is never null.
        /// </summary>
        private CookieContainer cookies = new CookieContainer();
        private string mConnectionString = "";
        private SortedList Projects = new SortedList();
        public ServerVersion Version;
        public bool IsOnline;
        private PDS WSPDS;
        private Velvario.ZENBETRO.PSIProject.Project WSProject;
        private LoginForms WSLoginForms;
        private LoginWindows WSLoginWindows;
        private Velvario.ZENBETRO.PSIResource.Resource WSResource;
        private WinProj WSWinProj;

      
        private Microsoft.ProjectServer.Client.ProjectContext CSOMProject;

    }
}
