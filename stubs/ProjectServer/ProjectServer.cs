// Stand-in for Project Server, a server that is not rebuilt here. It listens on 127.0.0.1 and
// answers the calls that MPPCentral makes, as a 2003 server or as a 2007 (PSI) server. Its projects
// are the MSP_* tables of an SQLite database reached through ODBC.
// 2003: the pjdbcomm.dll probe, the forms logon page (LgnPsAu.asp), and the PDS SOAP requests
// (GetLoginInformation, ProjectsStatus, ProjectsAccess, ProjectsAccessCompleted); GetLoginInformation
// hands the database to the client, whose ODBC driver named "SQL Server" is the SQLite driver
// (.ci/setup-odbc.sh).
// 2007: the PSI LoginForms.Login (a session cookie) and Project.ReadProjectStatus / ReadProject,
// which answer a ProjectDataSet built from the same tables; in this mode it also answers as Project
// Online: the sign-in service and the client object model (ProjectServer.Online.cs).
// Windows logon (LgnIntAu.asp, LoginWindows.asmx) is always refused.
// Start: mono ProjectServer.exe PORT DATABASE USER PASSWORD [2007]
namespace Velvario.Stubs.ProjectServer
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public partial class ProjectServer : IDisposable
    {
        private const string PdsNamespace = "http://microsoft.com/ProjectServer/PDS/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string PsiNamespace = "http://schemas.microsoft.com/office/project/server/webservices/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string database;
        private readonly string user;
        private readonly string password;
        private readonly HashSet<string> cookies = new HashSet<string>();
        private readonly bool psi;
        private Thread thread;

        public ProjectServer(int port, string database, string user, string password)
            : this(port, database, user, password, false)
        {
        }

        /// <summary>psi: answer as a Project Server 2007 (PSI web services) instead of 2003.</summary>
        public ProjectServer(int port, string database, string user, string password, bool psi)
        {
            this.psi = psi;
            this.database = Path.GetFullPath(database);
            this.user = user;
            this.password = password;
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
        }

        public string Url { get; private set; }

        private string ConnectionString
        {
            get { return "Driver={SQLite3};Database=" + database + ";"; }
        }

        /// <summary>Adds the server's tables and read views to the database, then starts listening.</summary>
        public void Start()
        {
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectServer.sql"));
            using (OdbcConnection conn = new OdbcConnection(ConnectionString))
            {
                conn.Open();
                foreach (string statement in sql.Split(';'))
                {
                    string text = RemoveComments(statement);
                    if (text.Length > 0)
                        new OdbcCommand(text, conn).ExecuteNonQuery();
                }
                // the server's one account, a Project Server (forms) logon
                OdbcCommand account = new OdbcCommand("INSERT INTO MSP_WEB_RESOURCES (WRES_ID, WRES_GUID, RES_NAME, WRES_USE_NT_LOGON, WRES_NT_ACCOUNT) " +
                    "SELECT 1, ?, ?, 0, '' WHERE NOT EXISTS (SELECT 1 FROM MSP_WEB_RESOURCES WHERE RES_NAME = ?)", conn);
                account.Parameters.AddWithValue("guid", Guid.NewGuid().ToString("B").ToUpperInvariant());
                account.Parameters.AddWithValue("name", user);
                account.Parameters.AddWithValue("same", user);
                account.ExecuteNonQuery();
            }
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static string RemoveComments(string statement)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in statement.Split('\n'))
                if (!line.TrimStart().StartsWith("--"))
                    sb.AppendLine(line);
            return sb.ToString().Trim();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e)
                {
                    // Any failure, including a PSI method this stub does not answer, comes back as
                    // plain text here. An ASP.NET web service answers a failed call with a SOAP
                    // fault instead.
                    context.Response.StatusCode = 500;
                    Write(context.Response, "text/plain", e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            if (psi && path.EndsWith("/signin"))
            {
                SignIn(context);
            }
            else if (psi && path.EndsWith("/_vti_bin/client.svc/processquery"))
            {
                AnswerOnline(context);
            }
            else if (psi)
            {
                AnswerPsi(context, path);
            }
            else if (path.EndsWith("/isapi/pjdbcomm.dll") && context.Request.HttpMethod == "POST")
            {
                // The probe's 4-byte header is answered with HRESULT code and info, 10 hex digits each.
                byte[] header = new byte[4];
                int read = context.Request.InputStream.Read(header, 0, 4);
                Write(context.Response, "text/plain", read == 4 ? "00000000000000000000" : "00000000000000000001");
            }
            else if (path.EndsWith("/lgnpsau.asp"))
            {
                string un = context.Request.QueryString["un"];
                string pwd = context.Request.QueryString["pwd"];
                Write(context.Response, "text/xml", Logon(un == user && pwd == password));
            }
            else if (path.EndsWith("/lgnintau.asp"))
            {
                Write(context.Response, "text/xml", Logon(false));
            }
            else if (path.EndsWith("/pds.wsdl") && context.Request.HttpMethod == "POST")
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(context.Request.InputStream);
                XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
                ns.AddNamespace("pds", PdsNamespace);
                string cookie = envelope.SelectSingleNode("//pds:SoapXMLRequest/pds:sCookie", ns).InnerText;
                string request = envelope.SelectSingleNode("//pds:SoapXMLRequest/pds:sXml", ns).InnerText;
                string reply;
                lock (cookies)
                    reply = cookies.Contains(cookie) ? Pds(request) : "<Reply><HRESULT>8C04000E</HRESULT></Reply>";
                Write(context.Response, "text/xml; charset=utf-8",
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" +
                    "<SoapXMLRequestResponse xmlns=\"" + PdsNamespace + "\"><SoapXMLRequestResult>" + SecurityElement.Escape(reply) +
                    "</SoapXMLRequestResult></SoapXMLRequestResponse></soap:Body></soap:Envelope>");
            }
            else
            {
                context.Response.StatusCode = 404;
                Write(context.Response, "text/plain", "Not found");
            }
        }

        // A taken logon gets a new session cookie (a GUID); a refused one gets a short HRESULT.
        private string Logon(bool taken)
        {
            if (!taken)
                return "<Reply><HRESULT>8C04000E</HRESULT></Reply>";
            string cookie = Guid.NewGuid().ToString("B");
            lock (cookies)
                cookies.Add(cookie);
            return "<Reply><Cookie>" + cookie + "</Cookie></Reply>";
        }

        private string Pds(string request)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request);
            XmlNode body = doc.DocumentElement.FirstChild;
            StringBuilder sb = new StringBuilder("<Reply>");
            using (OdbcConnection conn = new OdbcConnection(ConnectionString))
            {
                conn.Open();
                switch (body.Name)
                {
                    case "GetLoginInformation":
                        sb.Append("<GetLoginInformation><SVR>127.0.0.1</SVR><DB>").Append(SecurityElement.Escape(database))
                          .Append("</DB><UserName></UserName><Password></Password></GetLoginInformation>");
                        break;
                    case "ProjectsStatus":
                        sb.Append("<ProjectsStatus>");
                        XmlNode name = body.SelectSingleNode("ProjectName");
                        OdbcCommand list = new OdbcCommand(name == null ?
                            "SELECT PROJ_ID, PROJ_NAME, PROJ_LAST_SAVED FROM MSP_PROJECTS ORDER BY PROJ_ID" :
                            "SELECT PROJ_ID, PROJ_NAME, PROJ_LAST_SAVED FROM MSP_PROJECTS WHERE PROJ_NAME = ? ORDER BY PROJ_ID", conn);
                        if (name != null)
                            list.Parameters.AddWithValue("name", name.InnerText);
                        using (OdbcDataReader r = list.ExecuteReader())
                            while (r.Read())
                            {
                                DateTime saved = r.IsDBNull(2) ? DateTime.MinValue : Convert.ToDateTime(r[2]);
                                sb.Append("<Project><ProjectID>").Append(Convert.ToInt32(r[0])).Append("</ProjectID><ProjectName>")
                                  .Append(SecurityElement.Escape(Convert.ToString(r[1]))).Append("</ProjectName><ProjectType>0</ProjectType>")
                                  .Append("<ProjectPrefix></ProjectPrefix><ProjectVersion>Published</ProjectVersion><ProjectCheckedout>0</ProjectCheckedout>")
                                  .Append("<LastModified>").Append(saved.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture))
                                  .Append("</LastModified><Access>1</Access><ProjectUserWrite>1</ProjectUserWrite><AdminProject>0</AdminProject></Project>");
                            }
                        sb.Append("</ProjectsStatus>");
                        break;
                    case "ProjectsAccess":
                    case "ProjectsAccessCompleted":
                        // Opening a project shows it in the read views for the session id; completing
                        // the access hides it again.
                        OdbcCommand access = new OdbcCommand(body.Name == "ProjectsAccess" ?
                            "INSERT INTO PS_OPEN_PROJECT (SPID, PROJ_ID) SELECT ?, PROJ_ID FROM MSP_PROJECTS WHERE PROJ_NAME = ?" :
                            "DELETE FROM PS_OPEN_PROJECT WHERE SPID = ? AND PROJ_ID IN (SELECT PROJ_ID FROM MSP_PROJECTS WHERE PROJ_NAME = ?)", conn);
                        XmlNode spid = body.SelectSingleNode("SPID");
                        XmlNode project = body.SelectSingleNode("Project/ProjectName");
                        access.Parameters.AddWithValue("spid", spid == null ? 0 : int.Parse(spid.InnerText));
                        access.Parameters.AddWithValue("name", project == null ? "" : project.InnerText);
                        sb.Append("<").Append(body.Name).Append("><Count>").Append(access.ExecuteNonQuery())
                          .Append("</Count></").Append(body.Name).Append(">");
                        break;
                    default:
                        sb.Append("<HRESULT>8C040001</HRESULT>");
                        break;
                }
            }
            return sb.Append("</Reply>").ToString();
        }

        private static void Write(HttpListenerResponse response, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.ContentType = type;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length != 4 && !(args.Length == 5 && args[4] == "2007"))
            {
                Console.Error.WriteLine("usage: ProjectServer.exe PORT DATABASE USER PASSWORD [2007]");
                Environment.Exit(2);
            }
            using (ProjectServer server = new ProjectServer(int.Parse(args[0]), args[1], args[2], args[3], args.Length == 5))
            {
                server.Start();
                Console.WriteLine("Project Server stand-in on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
