// Stand-in for Project Server 2007 (see ProjectServer.cs): the PSI web services MPPCentral calls.
// LoginForms.Login checks the user and sets a session cookie; Project.ReadProjectStatus lists the
// projects and Project.ReadProject returns one, each as a ProjectDataSet (schema and diffgram) built
// from the MSP_* tables. Server UIDs are GUIDs made from the project's PROJ_ID and the row's UID.
namespace Velvario.Stubs.ProjectServer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml;

    public partial class ProjectServer
    {
        private const string DataSetNamespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectDataSet/";

        // PSI column names that differ from the MSP_* column the value comes from.
        private static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>
        {
            { "PROJ_INFO_CAL_NAME", "CAL_NAME" }, { "PROJ_CREATION_DATE", "CREATED_DATE" }, { "TASK_CREATION_DATE", "CREATED_DATE" },
            { "ASSN_CREATION_DATE", "CREATED_DATE" }, { "RES_RTYPE", "RES_TYPE" }, { "RES_BASE_COST", "RB_BASE_COST" }, { "RES_BASE_WORK", "RB_BASE_WORK" },
            { "TASK_BASE_COST", "TB_COST" }, { "TASK_BASE_DUR", "TB_DUR" }, { "TASK_BASE_DUR_FMT", "TB_DUR_FMT" }, { "TASK_BASE_START", "TB_START" },
            { "TASK_BASE_FINISH", "TB_FINISH" }, { "TASK_BASE_WORK", "TB_WORK" }, { "ASSN_BASE_COST", "AB_COST" }, { "ASSN_BASE_WORK", "AB_WORK" },
            { "ASSN_BASE_START", "AB_START" }, { "ASSN_BASE_FINISH", "AB_FINISH" },
        };

        private void AnswerPsi(HttpListenerContext context, string path)
        {
            if (context.Request.HttpMethod != "POST" || !path.EndsWith(".asmx"))
            {
                context.Response.StatusCode = 404;
                Write(context.Response, "text/plain", "Not found");
                return;
            }
            XmlDocument envelope = new XmlDocument();
            envelope.Load(context.Request.InputStream);
            XmlElement call = (XmlElement)envelope.GetElementsByTagName("Body", SoapNamespace)[0].FirstChild;
            string service = path.Substring(path.LastIndexOf('/') + 1);
            string result;
            if (service == "loginforms.asmx" && call.LocalName == "Login")
            {
                bool taken = Parameter(call, "username") == user && Parameter(call, "password") == password;
                if (taken)
                    NewSession(context.Response);
                result = taken ? "true" : "false";
            }
            else if (service == "project.asmx" && Authorized(context.Request))
            {
                DataSet ds = NewProjectDataSet();
                using (OdbcConnection conn = new OdbcConnection(ConnectionString))
                {
                    conn.Open();
                    // Only projType is read. ReadProjectStatus's projGuid, projName and dataStore
                    // arguments, and ReadProject's dataStore, are ignored here, while Project
                    // Server uses them to choose what it reads.
                    if (call.LocalName == "ReadProjectStatus")
                        ReadProjectStatus(conn, ds, int.Parse(Parameter(call, "projType")));
                    else if (call.LocalName == "ReadProject")
                        ReadProject(conn, ds, new Guid(Parameter(call, "projectUid")));
                    else
                        throw new InvalidOperationException("Not answered by this stand-in: " + call.LocalName);
                }
                StringWriter sw = new StringWriter();
                XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
                using (XmlWriter w = XmlWriter.Create(sw, settings))
                    ds.WriteXmlSchema(w);
                using (XmlWriter w = XmlWriter.Create(sw, settings))
                    ds.WriteXml(w, XmlWriteMode.DiffGram);
                result = sw.ToString();
            }
            else
            {
                context.Response.StatusCode = 401;
                Write(context.Response, "text/plain", "Unauthorized");
                return;
            }
            string ns = PsiNamespace + (service == "loginforms.asmx" ? "LoginForms/" : "Project/");
            Write(context.Response, "text/xml; charset=utf-8",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" +
                "<" + call.LocalName + "Response xmlns=\"" + ns + "\"><" + call.LocalName + "Result>" + result +
                "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>");
        }

        private static string Parameter(XmlElement call, string name)
        {
            foreach (XmlNode node in call.ChildNodes)
                if (node.LocalName == name)
                    return node.InnerText;
            return "";
        }

        // A session cookie, which Authorized then takes.
        private void NewSession(HttpListenerResponse response)
        {
            string cookie = Guid.NewGuid().ToString("N");
            lock (cookies)
                cookies.Add(cookie);
            response.AppendCookie(new Cookie("pjauth", cookie, "/"));
        }

        private bool Authorized(HttpListenerRequest request)
        {
            Cookie cookie = request.Cookies["pjauth"];
            lock (cookies)
                return cookie != null && cookies.Contains(cookie.Value);
        }

        /// <summary>
        /// UIDs here are built from the project id, a kind and the row's id, so they repeat from
        /// run to run. Project Server gives each entity its own new GUID instead.
        /// </summary>
        private static Guid Uid(int kind, int projectId, int uid)
        {
            return new Guid(uid, (short)kind, (short)projectId, new byte[8]);
        }

        private static DataSet NewProjectDataSet()
        {
            DataSet ds = new DataSet("ProjectDataSet");
            ds.Namespace = DataSetNamespace;
            foreach (string table in new[] { "Project", "ProjectResource", "Task", "Dependency", "Assignment" })
                ds.Tables.Add(table);
            return ds;
        }

        private static void ReadProjectStatus(OdbcConnection conn, DataSet ds, int projType)
        {
            // Every project here is a standard project (type 0); -1 asks for all types.
            if (projType != 0 && projType != -1)
                return;
            OdbcCommand cmd = new OdbcCommand("SELECT PROJ_ID, PROJ_NAME, PROJ_LAST_SAVED FROM MSP_PROJECTS", conn);
            Fill(ds.Tables["Project"], cmd, 0, 1);
        }

        private static void ReadProject(OdbcConnection conn, DataSet ds, Guid projectUid)
        {
            // The project id is kept in bytes 6-7 of the GUID (see Uid).
            int projectId = BitConverter.ToInt16(projectUid.ToByteArray(), 6);
            string[,] tables = {
                { "Project", "MSP_PROJECTS", "1" }, { "ProjectResource", "MSP_RESOURCES", "3" }, { "Task", "MSP_TASKS", "2" },
                { "Dependency", "MSP_LINKS", "5" }, { "Assignment", "MSP_ASSIGNMENTS", "4" } };
            for (int i = 0; i < tables.GetLength(0); i++)
            {
                OdbcCommand cmd = new OdbcCommand("SELECT * FROM " + tables[i, 1] + " WHERE PROJ_ID = ?", conn);
                cmd.Parameters.AddWithValue("id", projectId);
                Fill(ds.Tables[tables[i, 0]], cmd, projectId, int.Parse(tables[i, 2]));
            }
        }

        // Copies the rows into the table under their PSI column names; the row's own UID becomes a
        // GUID of the given kind, and so do the task and resource UIDs it refers to.
        private static void Fill(DataTable table, OdbcCommand cmd, int projectId, int kind)
        {
            using (OdbcDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    DataRow row = table.NewRow();
                    int project = kind == 1 && projectId == 0 ? Convert.ToInt32(r["PROJ_ID"]) : projectId;
                    for (int c = 0; c < r.FieldCount; c++)
                    {
                        string name = r.GetName(c);
                        if (name == "PROJ_ID" || r.IsDBNull(c))
                            continue;
                        string psiName;
                        if (!Renamed.TryGetValue(name, out psiName))
                            psiName = name;
                        object value = r.GetValue(c);
                        if (name == "TASK_UID" || name == "LINK_PRED_UID" || name == "LINK_SUCC_UID")
                            value = Uid(2, project, Convert.ToInt32(value));
                        else if (name == "RES_UID")
                            value = Uid(3, project, Convert.ToInt32(value));
                        else if (name == "ASSN_UID")
                            value = Uid(4, project, Convert.ToInt32(value));
                        // Columns come from what the database returns and are typed by the first
                        // value seen, and null values are skipped. Project Server's ProjectDataSet
                        // has a fixed typed schema instead.
                        if (!table.Columns.Contains(psiName))
                            table.Columns.Add(psiName, value.GetType());
                        row[psiName] = value;
                    }
                    if (kind == 1)
                    {
                        Put(row, "PROJ_UID", Uid(1, project, 0));
                        Put(row, "PROJ_TYPE", 0);
                    }
                    else if (kind == 5)
                    {
                        Put(row, "LINK_UID", Uid(5, project, table.Rows.Count + 1));
                    }
                    table.Rows.Add(row);
                }
        }

        private static void Put(DataRow row, string column, object value)
        {
            if (!row.Table.Columns.Contains(column))
                row.Table.Columns.Add(column, value.GetType());
            row[column] = value;
        }
    }
}
