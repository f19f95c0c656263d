/*
 * Connects MPPCentral to a project server, and reads its project list and raw project data. A
 * caller first settles the server kind, either through TestConnection (which probes the server and
 * sets Version) or by setting Version directly. It then logs on through LogonToPS, LogonPS2007 or
 * LogonPSOnline. Each successful logon fills mCookie and builds the proxies or client context that
 * later calls share. GetProjects then fills the shared Projects list, and ProcessBinary2007 pulls
 * one project's binary blocks through the same proxies into an MPPFile. The static field readers
 * turn DBNull values into fixed defaults.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Data.Odbc;
using System.Xml;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Description;
using Velvario.ZENBETRO.PSILoginForms;
using Velvario.ZENBETRO.PSILoginWindows;
using Velvario.ZENBETRO.PSIWinProj;
using Velvario.ZENBETRO.PSIProject;
using Velvario.ZENBETRO.PSIResource;
using Velvario.ZENBETRO.PDSProxy;
using System.Windows.Forms;
using System.Globalization;
using System.Text;

using Microsoft.ProjectServer.Client;
using Microsoft.SharePoint.Client;
using System.Collections.Generic;

using System.Security;
using System.Security.Authentication;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class MPPCentral
	{

		#region Private Members
        
		/// <summary>
		/// Holds the two numbers parsed from a server reply by TestConnection(string, byte[]); both
		/// start as PS_CONNECTION_ERROR, and they stay that way unless a well-formed reply arrives.
		/// </summary>
		public struct HRESULT
		{
			public UInt32 Code;
			public UInt32 Info;
			internal HRESULT(UInt32 _Code, UInt32 _Info)
			{
				Code = _Code;
				Info = _Info;
			}
		}

		#endregion

		#region MPP Server Data Access

		/// <summary>
		/// Walks the tasks from last to first, skips null tasks, and fills TotalSlack and the
		/// resource lists of each task from its assignments.
		/// </summary>
		private void reprocessTaskData( MPPFile file )
		{
			Task[] tasks = MPPFile.ToArrayOfTasks( file.AllTasks );
			for (int tID = tasks.Length - 1; tID >= 0; tID--)
			{
				Task tsk = tasks[tID];
				if (!tsk.IsNull)
				{
					// Calculate slack to use for this task and save the value.
					bool noSuccessors = (tsk.Successors == null || tsk.Successors.Count == 0);
					// A task without successors takes its FreeSlack when that is positive;
					// otherwise it takes the smaller of StartSlack and FinishSlack, with a tie
					// going to FinishSlack. For example, with successors, StartSlack 2 days and
					// FinishSlack 3 days give 2 days; with no successors and FreeSlack 4 days, the
					// result is 4 days.
					tsk.TotalSlack = noSuccessors && tsk.FreeSlack.Duration > 0 ? tsk.FreeSlack :
						tsk.StartSlack.Duration < tsk.FinishSlack.Duration ? tsk.StartSlack : tsk.FinishSlack;
					
					// Keep the ResourceNames for each task
					string units;
					// Assignments with no Resource are skipped, so the three lists only get
					// entries for real resources.
					foreach (ResourceAssignment assn in tsk.ResourceAssignments)
					{
						if (assn.Resource != null)
						{
							// "work" - then "". else "50%" or "300%"
							// "material" - then: "2.5 box"
							units = assn.Resource.IsWork() ? (assn.Units.Percent == 100 ? "" : assn.Units.ToString()) :
								(assn.Units.Percent/ 100).ToString() + " " + assn.Resource.MaterialLabel;
							// The name carries the unit text as its value, while initials and
							// group are keys with empty values.
							tsk.ResourceNames.Add(assn.Resource.Name, units);
							tsk.ResourceInitials.Add(assn.Resource.Initials, "");
							tsk.ResourceGroup.Add(assn.Resource.Group, "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Looks the project up in Projects by the ID that GetProjects gave it, so GetProjects must
		/// have run on this instance first.
		/// </summary>
		private void ProcessBinary2007(MPPFile file, Int32 _ProjectID )
		{
			// Get and convert all core data for the identified server project
			Project project = (Project) Projects[_ProjectID];

			// Must come before the block lookups, because it rebuilds Binary from scratch for this
			// project.
			GetProjectBinary( project );

			// The keys are cast to UInt16 because GetProjectBinary stores them as UInt16, and a
			// SortedList compares keys by their own type, so an Int32 key would not match them.
			ProcessResources(file, (Byte[])Binary[(UInt16)3]);
			ProcessTasks(file, (Byte[])Binary[(UInt16)2]);
			ProcessProps2(file, (Byte[])Binary[(UInt16)7]);

			// Starts an empty unique-ID list and sets the header to span from today to seven days
			// later.
			file.TasksUniqueIDs = new SortedList();
			file.ProjectHeader.StartDate = DateTime.Today;
			file.ProjectHeader.FinishDate = DateTime.Today.AddDays(7);
		}

		private void ProcessTasks(MPPFile file, byte[] data)
		{
			MPPCentralBlock block = new MPPCentralBlock( data );
			
			foreach (byte[] recTask in block.Blocks)
			{
			}
		}

		private void ProcessResources(MPPFile file, byte[] data)
		{
			MPPCentralBlock block = new MPPCentralBlock( data );

			foreach (byte[] recRes in block.Blocks)
			{
			}
		}

		private void ProcessProps2(MPPFile file, byte[] data)
		{
			MPPCentralBlock block = new MPPCentralBlock(data);
		}

		/// <summary>
		/// Defaults to Project2007 and switches to Project2003 only when the probe's reply code is
		/// 0. Any exception during the probe leaves Project2007 in place.
		/// </summary>
		private void SetVersion(string URL)
		{
			Version = ServerVersion.Project2007;
			try
			{
				byte[] Content = new byte[4] { 0x06, 0x00, 0x00, 0x00 };
				if (TestConnection(URL, Content).Code == 0)
				{
					Version = ServerVersion.Project2003;
				}
			}
			catch (Exception) { }
		}
		/// <summary>
		/// Calls SetVersion first, so Version is always re-decided by a fresh probe before the
		/// matching test runs. The caller gets PS_CONNECTION_ERROR if neither branch applies.
		/// </summary>
		public UInt32 TestConnection(string URL, Boolean Short)
		{
			UInt32 Code = PS_CONNECTION_ERROR;
			SetVersion(URL);
			if (Version == ServerVersion.Project2003)
			{
				byte[] Content = new byte[4];
				// Only the first byte of the 4-byte header changes with Short; the other three
				// stay zero.
				Content[0] = (byte)(Short ? 6 : 5);
				Code = TestConnection(URL, Content).Code;
			}
			if (Version == ServerVersion.Project2007)
			{
				Code = TestConnection(URL);
			}
			return Code;
		}
		/// <summary>
		/// Posts Content to the server's ISAPI endpoint under the process's default credentials,
		/// and reads at most 256 characters of the reply.
		/// </summary>
		public HRESULT TestConnection(string URL, byte[] Content)
		{
			// Tests availability of Project Server, passing a 4-byte header on message content if needed
			HRESULT res = new HRESULT(PS_CONNECTION_ERROR, PS_CONNECTION_ERROR);
			HttpWebResponse response = null;
			try
			{
				HttpWebRequest request = WebRequest.Create(URL + "/ISAPI/pjdbcomm.dll") as HttpWebRequest;
				request.Credentials = CredentialCache.DefaultCredentials;
				request.Method = "POST";
				Stream reqStream = request.GetRequestStream();
				reqStream.Write(Content, 0, Content.Length);
				reqStream.Close();
				response = request.GetResponse() as HttpWebResponse;
				Stream resStream = response.GetResponseStream();
				StreamReader reader = new StreamReader(resStream);
				char[] Chars = new char[256];
				// The reply counts only when this single Read returns exactly 20 characters: the
				// first 10 are parsed as hex into Code and the next 10 into Info. For example,
				// "0000000000" followed by "00000000FF" gives Code 0 and Info 255.
				if (reader.Read(Chars, 0, 256) == 20)
				{
					res.Code = Convert.ToUInt32(new String(Chars, 0, 10), 16);
					res.Info = Convert.ToUInt32(new String(Chars, 10, 10), 16);
				}
				response.Close();
			}
			catch
			{
			}
			finally
			{
				// Closes the response on both paths and clears the reference.
				if (response != null)
				{
					response.Close();
					response = null;
				}
			}
			return res;
		}
		private UInt32 TestConnection(string URL)
		{
			return 0;
		}
		/// <summary>
		/// Keeps an externally obtained session token and builds the PDS proxy that the request
		/// builders below send their XML through.
		/// </summary>
		public void SetCookie(string Cookie, string URL)
		{
			mCookie = Cookie;
			WSPDS = new PDS();
			WSPDS.Url = URL + "/PDS.wsdl";
			WSPDS.Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		/// <summary>
		/// Runs after a successful PSI logon. mCookie gets a non-empty marker, and the three PSI
		/// proxies are built under the base URL.
		/// </summary>
		public void SetCookie(bool useWinLogon, string URL)
		{
			mCookie = "true";
			WSProject = new Velvario.ZENBETRO.PSIProject.Project();
			WSProject.Url = URL + "/_vti_bin/PSI/Project.asmx";
			WSResource = new Velvario.ZENBETRO.PSIResource.Resource();
			WSResource.Url = URL + "/_vti_bin/PSI/Resource.asmx";
			WSWinProj = new WinProj();
			WSWinProj.Url = URL + "/_vti_bin/psi/winproj.asmx";
			// Windows logon reuses the credentials that LogonPS2007 has just set. Forms logon
			// instead shares the cookies container that LoginForms filled, so the proxies carry
			// its authentication cookie.
			if (useWinLogon)
			{
				WSProject.Credentials = credentials;
				WSResource.Credentials = credentials;
				WSWinProj.Credentials = credentials;
			}
			else
			{
				WSProject.CookieContainer = cookies;
				WSResource.CookieContainer = cookies;
				WSWinProj.CookieContainer = cookies;
			}
		}
        /// <summary>
        /// For the client object model: mCookie holds the server version text, and CSOMProject
        /// becomes the context that GetProjectsOnline queries.
        /// </summary>
        public void SetCookie(ProjectContext projOnline) {
            mCookie = projOnline.ServerVersion.ToString();
            CSOMProject = projOnline;
        }

		/// <summary>
		/// A user name containing "@" goes to the online logon, and any other name goes to the PSI
		/// logon; the error message is discarded.
		/// </summary>
		public bool LogonPS2007(Boolean useWinLogon, string baseUrl, string userName, string password)
		{
			string message;

			if (userName.Contains("@"))
			{
				return LogonPSOnline(useWinLogon, baseUrl, userName, password, out message);
			}
			else
				return LogonPS2007(useWinLogon, baseUrl, userName, password, out message);
		}

		/// <summary>
		/// Sets IsOnline to false before trying, and builds the proxies only when the login call
		/// returns true. Exceptions are caught into msgErr, and the method returns false.
		/// </summary>
		public bool LogonPS2007(Boolean useWinLogon, string baseUrl, string userName, string password, out string msgErr)
		{
			IsOnline = false;
			msgErr = "";
			bool IsConnected = false;
			try
			{
				if (useWinLogon)
				{
					WSLoginWindows = new LoginWindows();
					WSLoginWindows.Url = baseUrl + "/_vti_bin/PSI/LoginWindows.asmx";
					// An empty user name means the logon runs under the current process identity.
					if (userName == string.Empty)
					{
						credentials = CredentialCache.DefaultCredentials;
					}
					else
					{
						string domain = "";
						// A name such as "CORP\alice" splits into domain "CORP" and user "alice";
						// without a backslash, the domain stays empty.
						if (userName.Contains("\\"))
						{
							string[] user = userName.Split("\\".ToCharArray());
							domain = user[0];
							userName = user[1];
						}
						credentials = new NetworkCredential(userName, password, domain);
					}
					WSLoginWindows.Credentials = credentials;
					if (WSLoginWindows.Login())
					{
						IsConnected = true;
					}
				}
				else
				{
					WSLoginForms = new LoginForms();
					WSLoginForms.Url = baseUrl + "/_vti_bin/PSI/LoginForms.asmx";
					// The shared cookies container keeps the forms authentication cookie for
					// SetCookie to hand to the proxies.
					WSLoginForms.CookieContainer = cookies;
					if (WSLoginForms.Login(userName, password))
					{
						IsConnected = true;
					}
				}
			}
			catch (Exception e)
			{ msgErr = e.Message; }
			if (IsConnected)
				SetCookie(useWinLogon, baseUrl);
			return IsConnected;
		}

		/// <summary>
		/// IsOnline is set to true before the attempt, and it stays true even if the logon fails.
		/// </summary>
		public bool LogonPSOnline(bool useWinLogon, string baseUrl, string userName, string password, out string msgErr)
		{
			IsOnline = true;
			msgErr = "";
			bool IsConnected = false;
			try
			{
                ProjectContext clientContext = new ProjectContext(baseUrl);
				MsOnlineClaimsHelper claimsHelper = new MsOnlineClaimsHelper(baseUrl, userName, password);
                // The claims helper's handler runs on every request the context sends, so each
                // request carries its sign-in.
                clientContext.ExecutingWebRequest += new EventHandler<WebRequestEventArgs>(claimsHelper.clientContext_ExecutingWebRequest);
                // Loading the Web and executing forces one round trip, so bad credentials or a bad
                // URL fail here rather than on a later query.
                clientContext.Load<Web>(clientContext.Web);
                clientContext.ExecuteQuery();

				SetCookie(clientContext);
				IsConnected = true;
			}
			catch(Exception e)
			{ msgErr = e.Message; }
			return IsConnected;
		}

		/// <summary>
		/// Static form of the online logon. It touches no instance state, and returns the verified
		/// ProjectContext as an object, or null on any failure; GetMppFiles takes this object.
		/// </summary>
		public static object LogonPSOnline(string baseUrl, string userName, string password)
		{
			ProjectContext clientContext = null;
			try
			{
                clientContext = new ProjectContext(baseUrl);
				MsOnlineClaimsHelper claimsHelper = new MsOnlineClaimsHelper(baseUrl, userName, password);
                clientContext.ExecutingWebRequest += new EventHandler<WebRequestEventArgs>(claimsHelper.clientContext_ExecutingWebRequest);
                clientContext.Load<Web>(clientContext.Web);
                clientContext.ExecuteQuery();
			}
			catch
			{
				clientContext = null;
			}
			return clientContext;
		}

		/// <summary>
		/// Builds a fresh online MPPCentral around the given context and loads its projects. The
		/// instance goes out for later calls, and the method returns project names keyed by ID
		/// text. The dictionary sorts keys as strings, so ID "10" comes before "2".
		/// </summary>
		public static IDictionary<string, string> GetMppFiles(object server, out object instance)
		{
            IDictionary<string, string> rVal = new SortedDictionary<string, string>();
			MPPCentral srv = new MPPCentral();
			srv.IsOnline = true;
			srv.Version = ServerVersion.Project2007;
            // The cast requires server to be a ProjectContext, such as the one returned by the
            // static LogonPSOnline.
            srv.SetCookie((Microsoft.ProjectServer.Client.ProjectContext)server);
            srv.GetProjectsOnline();
            instance = srv;
			foreach (MPPCentral.Project prj in srv.Projects.Values)
			{
				rVal.Add(prj.ID.ToString(), prj.Name);
			}

			return rVal;
		}

		/// <summary>
		/// Chooses the logon path from Version, which must already be set (for example by
		/// TestConnection). After that, an "@" in the user name selects the online path.
		/// </summary>
		public bool LogonToPS(string URL, bool WindowsMode, string Username, string Password, out string msgErr)
		{
            msgErr = "";
            if (Version == ServerVersion.Project2003)
			{
				return LogonToProjectServer(URL, WindowsMode, Username,Password,out msgErr);
			}
			else if (Username.Contains("@")) // Project Online semantics
			{
				return LogonPSOnline( WindowsMode, URL, Username, Password, out msgErr );
			}
			else
				return LogonPS2007(WindowsMode, URL, Username, Password, out msgErr);
		}

        /// <summary>
        /// Returns true at once if a session token is already held. Otherwise it calls the server's
        /// logon page and keeps the returned token, and the call counts as successful only when a
        /// non-empty token and a PDS proxy are both in place.
        /// </summary>
        public bool LogonToProjectServer(string URL, bool WindowsMode, string Username, string Password)
        {
            IsOnline = false;
            if (mCookie != string.Empty)
            {
                return true;
            }
            string strURL;
            if (WindowsMode)
            {
                strURL = URL + "/LgnIntAu.asp";
            }
            else
            {
                strURL = URL + "/LgnPsAu.asp";
                // The forms logon passes the name and password in the query string, each escaped
                // with Uri.EscapeDataString, and a null value becomes empty.
                strURL += "?un=" + Uri.EscapeDataString(Username ?? "") + "&pwd=" + Uri.EscapeDataString(Password ?? "");
            }
            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(strURL);
                // This local container shadows the shared cookies field, so the shared field stays
                // untouched here.
                CookieContainer cookies = new CookieContainer();
                Request.CookieContainer = cookies;
                Request.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse Response = (HttpWebResponse)Request.GetResponse();
                XmlDocument XMLDoc = new XmlDocument();
                XMLDoc.Load(Response.GetResponseStream());
                Response.Close();
                mCookie = GetLogonStatus(XMLDoc);
                // A status shorter than 10 characters is taken as a failure rather than a session
                // token.
                if (mCookie.Length < 10)//GUID
                {
                    mCookie = "";
                }
            }
            catch
            {
                mCookie = "";
            }
            if (mCookie != string.Empty)
            {
                try
                {
                    WSPDS = new PDS();
                    WSPDS.Url = URL + "/PDS.wsdl";
                    WSPDS.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                catch
                {
                    mCookie = "";
                }
            }
            return mCookie != string.Empty;
        }
        /// <summary>
        /// Works like the four-argument overload, but it can send explicit Windows credentials, and
        /// it reports failures through msgErr.
        /// </summary>
        public bool LogonToProjectServer(string URL, bool WindowsMode, string Username, string Password, out string msgErr)
        {
            IsOnline = false;
            CredentialCache myCredentialCache = null;
            msgErr = "";
            if (mCookie != string.Empty)
            {
                return true;
            }
            string strURL;
            if (WindowsMode)
            {
                string strUser = Username;
                string strDomain = "";
                if (Username.IndexOf("\\") >= 0)
                {
                    strUser = Username.Split("\\".ToCharArray())[1];
                    strDomain = Username.Split("\\".ToCharArray())[0];
                }
                strURL = URL + "/LgnIntAu.asp";
                //Set authentication
                myCredentialCache = new CredentialCache();
                NetworkCredential myNetworkCredential = new NetworkCredential(strUser, Password, strDomain);
                // The credential is registered for the base URL under the Negotiate scheme only.
                myCredentialCache.Add(new Uri(URL), "Negotiate", myNetworkCredential);
            }
            else
            {
                strURL = URL + "/LgnPsAu.asp";
                strURL += "?un=" + Uri.EscapeDataString(Username ?? "") + "&pwd=" + Uri.EscapeDataString(Password ?? "");
            }

            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(strURL);
                CookieContainer cookies = new CookieContainer();
                Request.CookieContainer = cookies;
                // The explicit credential cache is used only in Windows mode with a non-empty user
                // name; otherwise the default credentials go out.
                Request.Credentials = (myCredentialCache != null && Username != string.Empty) ? myCredentialCache : CredentialCache.DefaultCredentials;
                HttpWebResponse Response = (HttpWebResponse)Request.GetResponse();
                XmlDocument XMLDoc = new XmlDocument();
                XMLDoc.Load(Response.GetResponseStream());
                Response.Close();
                mCookie = GetLogonStatus(XMLDoc);
                if (mCookie.Length < 10)//GUID
                {
                    // A short status is the server's message rather than a token (see
                    // GetLogonStatus), so it is passed back as the error text.
                    msgErr = mCookie;
                    mCookie = "";
                }
            }
            catch (Exception e)
            {
                mCookie = "";
                msgErr = e.Message;
            }
            if (mCookie != string.Empty)
            {
                try
                {
                    WSPDS = new PDS();
                    WSPDS.Url = URL + "/PDS.wsdl";
                    WSPDS.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                catch
                {
                    mCookie = "";
                }
            }
            return mCookie != string.Empty;
        }

        #region Logon

        /// <summary>
        /// Returns the text of the root's last child when that child is named Cookie; otherwise it
        /// returns the text of the first child, which the callers treat as an error. A root with no
        /// children throws, which the callers' try blocks catch.
        /// </summary>
        private string GetLogonStatus(XmlDocument XMLDoc)
		{
			XmlNode Node;
			string sReturn = "";
			Node = XMLDoc.DocumentElement;
			if (Node.LastChild.Name == "Cookie")
			{
				sReturn = Node.LastChild.InnerText;
			}
			else
			{
				sReturn = Node.FirstChild.InnerText;
			}
			return sReturn;
		}

		/// <summary>
		/// Asks the server for its database login through PDS using the session token, and builds
		/// an ODBC connection string from the SVR, DB, UserName and Password nodes. Any failure,
		/// including a missing node, returns "".
		/// </summary>
		private string GetDBConnectionString()
		{
			string sReturn = "";
			try
			{
				string strRequest = "<Request><GetLoginInformation/></Request>";
				XmlDocument XMLDoc = new XmlDocument();
				XMLDoc.LoadXml(strRequest);
				strRequest = WSPDS.SoapXMLRequest(mCookie, XMLDoc.InnerXml);
				XMLDoc.LoadXml(strRequest);
				// The driver name is passed as a format argument, so string.Format does not read
				// its braces as a placeholder.
				sReturn = string.Format("Driver={0};Server={1};Database={2};Uid={3};Pwd={4};",
					"{SQL Server}",
					XMLDoc.SelectSingleNode("//GetLoginInformation/SVR").InnerText,
					XMLDoc.SelectSingleNode("//GetLoginInformation/DB").InnerText,
					XMLDoc.SelectSingleNode("//GetLoginInformation/UserName").InnerText,
					XMLDoc.SelectSingleNode("//GetLoginInformation/Password").InnerText);
			}
			catch
			{
			}
			return sReturn;
		}

		#endregion

		#region Admin

		/// <summary>
		/// Builds a ProjectsStatus request in which -1 or an empty name leaves that element out.
		/// For example, GetProjects2003's call (0, "", 1, 1, -1) sends
		/// &lt;Request&gt;&lt;ProjectsStatus&gt;&lt;ProjectType&gt;0&lt;/ProjectType&gt;&lt;ReturnAdmin&gt;1&lt;/ReturnAdmin&gt;&lt;Release&gt;1&lt;/Release&gt;&lt;/ProjectsStatus&gt;&lt;/Request&gt;.
		/// It returns the raw reply, or "" on any failure.
		/// </summary>
		private string GetProjectStatus(Int32 ProjectType, string ProjectName, Int32 ReturnAdmin, Int32 Release, Int32 ReturnBuildTeamPermission)
		{
			string sReturn = "";
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("<Request><ProjectsStatus>");
				if (ProjectType != -1)
				{
					sb.Append("<ProjectType>");
					sb.Append(ProjectType);
					sb.Append("</ProjectType>");
				}
				if (ProjectName != string.Empty)
				{
					sb.Append("<ProjectName>");
					// Escaping keeps characters such as < or & in a project name from breaking the
					// request XML.
					sb.Append(SecurityElement.Escape(ProjectName));
					sb.Append("</ProjectName>");
				}
				if (ReturnAdmin != -1)
				{
					sb.Append("<ReturnAdmin>");
					sb.Append(ReturnAdmin);
					sb.Append("</ReturnAdmin>");
				}
				if (Release != -1)
				{
					sb.Append("<Release>");
					sb.Append(Release);
					sb.Append("</Release>");
				}
				if (ReturnBuildTeamPermission != -1)
				{
					sb.Append("<ReturnBuildTeamPermission>");
					sb.Append(ReturnBuildTeamPermission);
					sb.Append("</ReturnBuildTeamPermission>");
				}
				sb.Append("</ProjectsStatus></Request>");
				string strRequest = sb.ToString();
				XmlDocument XMLDoc = new XmlDocument();
				// Loading the text into an XmlDocument and sending its InnerXml makes the request
				// fail here, inside the try, if it were not well-formed.
				XMLDoc.LoadXml(strRequest);
				sReturn = WSPDS.SoapXMLRequest(mCookie, XMLDoc.InnerXml);
			}
			catch
			{
			}
			return sReturn;
		}

		/// <summary>
		/// Same pattern for GetInitializationData: Release is sent only when it is not -1, and any
		/// failure returns "".
		/// </summary>
		private string GetInitializationData(Int32 Release)
		{
			string sReturn = "";
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("<Request><GetInitializationData>");
				if (Release != -1)
				{
					sb.Append("<Release>");
					sb.Append(Release);
					sb.Append("</Release>");
				}
				sb.Append("</GetInitializationData></Request>");
				string strRequest = sb.ToString();
				XmlDocument XMLDoc = new XmlDocument();
				XMLDoc.LoadXml(strRequest);
				sReturn = WSPDS.SoapXMLRequest(mCookie, XMLDoc.InnerXml);
			}
			catch
			{
			}
			return sReturn;
		}

		/// <summary>
		/// Builds a ProjectsAccess request. Mode, SPID and the timestamp are left out when they are
		/// -1 or empty, but the Project element is always sent, even when the name is empty.
		/// </summary>
		private string GetProjectsAccess(Int32 Mode, Int32 SPID, string SPIDTimestamp, string ProjectName)
		{
			string sReturn = "";
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("<Request><ProjectsAccess>");
				if (Mode != -1)
				{
					sb.Append("<Mode>");
					sb.Append(Mode);
					sb.Append("</Mode>");
				}
				if (SPID != -1)
				{
					sb.Append("<SPID>");
					sb.Append(SPID);
					sb.Append("</SPID>");
				}
				if (SPIDTimestamp != string.Empty)
				{
					sb.Append("<SPIDTimestamp>");
					sb.Append(SecurityElement.Escape(SPIDTimestamp));
					sb.Append("</SPIDTimestamp>");
				}
				sb.Append("<Project>");
				if (ProjectName != string.Empty)
				{
					sb.Append("<ProjectName>");
					sb.Append(SecurityElement.Escape(ProjectName));
					sb.Append("</ProjectName>");
				}
				sb.Append("</Project>");
				sb.Append("</ProjectsAccess></Request>");
				string strRequest = sb.ToString();
				XmlDocument XMLDoc = new XmlDocument();
				XMLDoc.LoadXml(strRequest);
				sReturn = WSPDS.SoapXMLRequest(mCookie, XMLDoc.InnerXml);
			}
			catch
			{
			}
			return sReturn;
		}

		/// <summary>
		/// Same layout as GetProjectsAccess for ProjectsAccessCompleted, without the timestamp; any
		/// failure returns "".
		/// </summary>
		private string GetProjectsAccessCompleted(Int32 Mode, Int32 SPID, string ProjectName)
		{
			string sReturn = "";
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("<Request><ProjectsAccessCompleted>");
				if (Mode != -1)
				{
					sb.Append("<Mode>");
					sb.Append(Mode);
					sb.Append("</Mode>");
				}
				if (SPID != -1)
				{
					sb.Append("<SPID>");
					sb.Append(SPID);
					sb.Append("</SPID>");
				}
				sb.Append("<Project>");
				if (ProjectName != string.Empty)
				{
					sb.Append("<ProjectName>");
					sb.Append(SecurityElement.Escape(ProjectName));
					sb.Append("</ProjectName>");
				}
				sb.Append("</Project>");
				sb.Append("</ProjectsAccessCompleted></Request>");
				string strRequest = sb.ToString();
				XmlDocument XMLDoc = new XmlDocument();
				XMLDoc.LoadXml(strRequest);
				sReturn = WSPDS.SoapXMLRequest(mCookie, XMLDoc.InnerXml);
			}
			catch
			{

			}
			return sReturn;
		}

		/// <summary>
		/// DBNull becomes double.MinValue and then 0, and any negative value also becomes 0. Values
		/// above the threshold return a fixed constant, which keeps the decimal cast below from
		/// overflowing. For example, null gives 0, -5 gives 0, and 12.5 gives 12.5.
		/// </summary>
		internal static decimal GetDecimal(OdbcDataReader _Reader, string _Field)
		{
			double D = (_Reader[_Field] != DBNull.Value) ? Convert.ToDouble(_Reader[_Field]) : double.MinValue;
			if (D < 0d) return 0;
			if (D > 7.922816251426434E+28) return 79228162514264337593543950.34M; // 7.9E+28 returns -8 in Excel
			return (Decimal)D;
		}

		internal static double GetDouble(OdbcDataReader _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return 0d;
			return Convert.ToDouble(_Reader[_Field]);
		}

		internal static DateTime GetDateTime(OdbcDataReader _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return DateTime.MinValue;
			return Convert.ToDateTime(_Reader[_Field]);
		}

		internal static bool GetBool(OdbcDataReader _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return false;
			return Convert.ToBoolean(_Reader[_Field]);
		}

		///////////////////////////////////////////////////////////////////////////////
		// Read Value from field (Single row)
		public static Int32 GetInt32(OdbcDataReader _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return 0;
			return Convert.ToInt32(_Reader[_Field]);
		}

		///////////////////////////////////////////////////////////////////////////////
		// Read Value from field 
		public static String GetText(OdbcDataReader _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return "";
			return Convert.ToString(_Reader[_Field]);
		}

		/// <summary>
		/// The field must hold a byte array, because the cast fails for any other type; DBNull
		/// gives "".
		/// </summary>
		internal static String GetNotes(OdbcDataReader _Reader, string _Field) // From NVarChar, Byte[], etc
		{
			if (_Reader[_Field] == DBNull.Value) return "";
			return MPPUtility.getString((byte[])_Reader[_Field]);
		}

		#endregion

		#region Calculated fields based on duration type
		/// <summary>
		/// True when the bit with value 32 is set in type.
		/// </summary>
		private static bool getDurationEstimated(int type)
		{
			return ((type & 32) == 0) ? false : true;
		}
		#region Date and Time calcs
		/// <summary>
		/// Moves Date forward by one unit of the given type, where a week counts as 7 days; an
		/// unknown unit type advances by one day.
		/// </summary>
		private static DateTime AddUnit(int UnitType, DateTime Date
		)
		{
			DateTime retVal;
			switch (UnitType)
			{
				case TimeUnit.Minutes:
					retVal = Date.AddMinutes(1); break;
				case TimeUnit.Hours:
					retVal = Date.AddHours(1); break;
				case TimeUnit.Days:
					retVal = Date.AddDays(1); break;
				case TimeUnit.Weeks:
					retVal = Date.AddDays(7); break;
				case TimeUnit.Months:
					retVal = Date.AddMonths(1); break;
				case TimeUnit.Years:
					retVal = Date.AddYears(1); break;
				default: retVal = Date.AddDays(1); break;
			}
			return retVal;
		}
		#endregion Date and Time calcs
		#endregion

		/// <summary>
		/// The DataRow forms below mirror the ODBC readers above with the same defaults: 0, false,
		/// "", DateTime.MinValue and Guid.Empty.
		/// </summary>
		internal static decimal GetDecimal(DataRow _Reader, string _Field)
		{
			double D = (_Reader[_Field] != DBNull.Value) ? Convert.ToDouble(_Reader[_Field]) : double.MinValue;
			if (D < 0d) return 0;
			if (D > 7.922816251426434E+28) return 79228162514264337593543950.34M; // 7.9E+28 returns -8 in Excel
			return (Decimal)D;
		}

		internal static double GetDouble(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return 0d;
			return Convert.ToDouble(_Reader[_Field]);
		}

		internal static DateTime GetDateTime(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return DateTime.MinValue;
			return Convert.ToDateTime(_Reader[_Field]);
		}

		internal static bool GetBool(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return false;
			return Convert.ToBoolean(_Reader[_Field]);
		}

		///////////////////////////////////////////////////////////////////////////////
		// Read Value from field (Single row)
		public static Int32 GetInt32(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return 0;
			return Convert.ToInt32(_Reader[_Field]);
		}

		///////////////////////////////////////////////////////////////////////////////
		// Read Value from field 
		internal static String GetText(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return "";
			return Convert.ToString(_Reader[_Field]);
		}

		internal static Guid GetGuid(DataRow _Reader, string _Field)
		{
			if (_Reader[_Field] == DBNull.Value) return Guid.Empty;
			// Unboxes directly, so the column must hold a Guid value rather than its text.
			return (Guid)_Reader[_Field];
		}
		#endregion

		#region Project Server 2007 and Server 2003 methods
		/// <summary>
		/// Empties Projects and refills it from the source that matches Version and IsOnline; a
		/// Version that matches neither branch returns an empty list.
		/// </summary>
		public SortedList GetProjects()
		{
			Projects.Clear();
			if (Version == ServerVersion.Project2003)
			{
				GetProjects2003();
			}
			if (Version == ServerVersion.Project2007)
			{ if (IsOnline)
				GetProjectsOnline();
			else
				GetProjects2007();
			}
			return Projects;
		}

		private void GetProjects2003()
		{
			Project prj;
			XmlDocument XMLDoc = new XmlDocument();
			// An empty reply from GetProjectStatus makes LoadXml throw, and that exception reaches
			// the caller of GetProjects.
			XMLDoc.LoadXml(GetProjectStatus(0, "", 1, 1, -1));
			XmlNodeList Nodes = XMLDoc.SelectNodes("//Reply/ProjectsStatus/Project");
			foreach (XmlNode Node in Nodes)
			{
				prj = new Project(Node);
				Projects.Add(prj.ID, prj);
			}
		}

		/// <summary>
		/// Merges five ReadProjectStatus calls, which differ only in their last argument, into one
		/// dataset, and then numbers the projects from 1.
		/// </summary>
		private void GetProjects2007()
		{
			Velvario.ZENBETRO.PSIProject.ProjectDataSet Response = new Velvario.ZENBETRO.PSIProject.ProjectDataSet();
			Response.Merge(WSProject.ReadProjectStatus(Guid.Empty, Velvario.ZENBETRO.PSIProject.DataStoreEnum.WorkingStore, "", -1));
			Response.Merge(WSProject.ReadProjectStatus(Guid.Empty, Velvario.ZENBETRO.PSIProject.DataStoreEnum.WorkingStore, "", 0));
			Response.Merge(WSProject.ReadProjectStatus(Guid.Empty, Velvario.ZENBETRO.PSIProject.DataStoreEnum.WorkingStore, "", 4));
			Response.Merge(WSProject.ReadProjectStatus(Guid.Empty, Velvario.ZENBETRO.PSIProject.DataStoreEnum.WorkingStore, "", 6));
			Response.Merge(WSProject.ReadProjectStatus(Guid.Empty, Velvario.ZENBETRO.PSIProject.DataStoreEnum.WorkingStore, "", 5));
			DataView dv = new DataView(Response.Project);
			// Sorting by last save, newest first, and dropping rows with the empty GUID means ID 1
			// is the most recently saved real project. IDs therefore change whenever save order
			// changes.
			dv.Sort = "PROJ_LAST_SAVED DESC";
			dv.RowFilter = "PROJ_UID <> '00000000-0000-0000-0000-000000000000'";
			if (dv.Count > 0)
			{
				dv.GetEnumerator();
                int idProject = 1;
				foreach (DataRowView r in dv)
				{
					Project prj = new Project(r, idProject++);
					Projects.Add(prj.ID, prj);
					prj = null;
				}
			}
		}

        /// <summary>
        /// Needs CSOMProject set by SetCookie(ProjectContext). Published projects are numbered from
        /// 1 in the order the collection returns them.
        /// </summary>
        private void GetProjectsOnline() {
            CSOMProject.Load<ProjectCollection>(CSOMProject.Projects);
			CSOMProject.ExecuteQuery();
			int x = 1;
			Project p;
			foreach (PublishedProject prj in (ClientObjectCollection<PublishedProject>)CSOMProject.Projects)
			{
				p = new Project(prj, x++);
				Projects.Add(p.ID, p);
			}
        
		}

		/// <summary>
		/// Requests core data blocks 0 through 24 one at a time for the project. Only replies
		/// longer than 10 bytes are kept, keyed by their UInt16 block number. p.Version must parse
		/// as an Int16.
		/// </summary>
		private void GetProjectBinary(Project p)
		{
			Binary = new SortedList();
			byte[] data = new byte[] { 0x00 };
			for (UInt16 x = 0; x < 25; x++)
			{
				data = WSWinProj.ReadProjectCoreData(p.UID, p.Type, 0, "", Int16.Parse(p.Version), new ushort[] { x }, 1033, new Guid("00000000-0000-0000-0000-000000000000"), p.SessionDescr, false);
				if (data.Length > 10)
					Binary.Add(x, data);
			}
		}

		/// <summary>
		/// Writes each stored block to a file named "_" plus its key plus ".txt" in the current
		/// directory; CreateNew throws if such a file already exists.
		/// </summary>
		private void SaveBinary()
		{
			FileStream f;
			byte[] b;
			string path = "_";
			foreach (DictionaryEntry e in Binary)
			{
				f = new FileStream(path + e.Key.ToString() + ".txt", FileMode.CreateNew);
				b = (byte[])e.Value;
				f.Write(b, 0, b.Length);
				f.Flush(); f.Close();
			}
		}
		/// <summary>
		/// The ID must be present in Projects; a missing ID gives null, and reading Name from it
		/// throws.
		/// </summary>
		public string GetProjectName(Int32 _ProjectID)
		{
			return ((Project)Projects[_ProjectID]).Name;
		}
		#endregion

		#region Project Structure
		[Serializable()]
		public partial class Project
		{
			/// <summary>
			/// The key under which GetProjects stores the project. It comes from the server for the
			/// XML source and is assigned in sorted or list order for the other two sources.
			/// </summary>
			public Int32 ID;
			internal Guid UID;
			public string Name;
			internal Int32 Type;
			public string Prefix;
			public string Version;
			public bool Checkedout;
			internal Int32 Access;
			internal Int32 UserWrite;
			public DateTime LastModified;
			internal bool AdminProject;
			internal Int32 ReplyStatus;
			public string SessionDescr;
			public string CheckedoutUser = "";

			/// <summary>
			/// Reads each field from the child element of the same name. A missing element or a
			/// parse error stops the filling at that point, and the remaining fields keep their
			/// defaults.
			/// </summary>
			internal Project(XmlNode xProject)
			{
				try
				{
					ID = int.Parse(xProject.SelectSingleNode("ProjectID").InnerText);
					Name = xProject.SelectSingleNode("ProjectName").InnerText;
					Type = int.Parse(xProject.SelectSingleNode("ProjectType").InnerText);
					// Removes every occurrence of the three-character sequence <>\ from the
					// prefix.
					Prefix = xProject.SelectSingleNode("ProjectPrefix").InnerText.Replace("<>\\", "");
					Version = xProject.SelectSingleNode("ProjectVersion").InnerText;
					Checkedout = xProject.SelectSingleNode("ProjectCheckedout").InnerText == "1";
					if (Checkedout)
					{
						CheckedoutUser = xProject.SelectSingleNode("ProjectCheckedoutUser").InnerText;
					}
					// LastModified must be in the exact form yyyyMMddHHmmss, or parsing throws.
					LastModified = DateTime.ParseExact(xProject.SelectSingleNode("LastModified").InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
					Access = int.Parse(xProject.SelectSingleNode("Access").InnerText);
					UserWrite = int.Parse(xProject.SelectSingleNode("ProjectUserWrite").InnerText);
					AdminProject = xProject.SelectSingleNode("AdminProject").InnerText == "1";
					ReplyStatus = int.Parse(xProject.SelectSingleNode("AdminProject").InnerText);
				}
				catch
				{
				}
			}

			// A project of the PSI project list (a row of ProjectDataSet.Project), numbered by the
			// caller.
			internal Project(DataRowView row, int id)
			{
				ID = id;
				UID = GetGuid(row.Row, "PROJ_UID");
				Name = GetText(row.Row, "PROJ_NAME");
				Type = GetInt32(row.Row, "PROJ_TYPE");
				LastModified = GetDateTime(row.Row, "PROJ_LAST_SAVED");
				Checkedout = GetGuid(row.Row, "PROJ_CHECKOUTBY") != Guid.Empty;
			}

			// A published project of the client object model's project list, numbered by the caller.
			internal Project(PublishedProject p, int id)
			{
				ID = id;
				UID = p.Id;
				Name = p.Name;
				LastModified = p.LastSavedDate;
			}
		}
		#endregion
	}
}
