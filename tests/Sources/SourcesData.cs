using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Tests.Sources
{
    // Test data of the other project sources: paths in the repository, a new project file, and a
    // small project stored in an SQLite database of MSP_* tables (the schema that ships beside
    // MPPODBC), reached through unixODBC (.ci/setup-odbc.sh).
    internal static class SourcesData
    {
        internal static string Repo
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Velvario.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        internal static string Data(string name)
        {
            return Path.Combine(Repo, "tests", "data", name);
        }

        // The English language file, loaded as the viewers load theirs before opening a file.
        internal static Lang English()
        {
            Lang lang = new Lang();
            lang.PathToLangFile = Path.Combine(Repo, "001_VelvarioZENBETRO", "Languages", "English.xml");
            lang.LoadLangFile();
            return lang;
        }

        internal static MPPFile NewFile()
        {
            return new MPPFile("", 0, English());
        }

        internal static Task TaskNamed(MPPFile file, string name)
        {
            return file.AllTasks.Cast<Task>().Single(t => !t.IsNull && t.Name == name);
        }

        internal static List<string> PredecessorNames(Task task)
        {
            List<string> names = new List<string>();
            if (task.Predecessors != null)
                foreach (MPPRelation r in task.Predecessors)
                    names.Add(r.RelTask.Name);
            return names;
        }

        internal static List<string> AssignedNames(Task task)
        {
            // A task without resources keeps an assignment with no resource, in the files as in the model.
            return task.ResourceAssignments.Cast<ResourceAssignment>().Where(a => a.Resource != null)
                .Select(a => a.Resource.Name).OrderBy(n => n).ToList();
        }

        internal static string ConnectionString(string database)
        {
            return "Driver={SQLite3};Database=" + database + ";";
        }

        /// <summary>
        /// A new database file with the MSP_* tables and one project "Small" (PROJ_ID 1): a base
        /// calendar, resource Ann, tasks Design (8-9 Jan 2024) and Build (10-12 Jan 2024) linked
        /// finish-to-start, and Ann assigned to Build.
        /// </summary>
        internal static string CreateSmallProject()
        {
            string db = Path.Combine(Path.GetTempPath(), "sources-" + Guid.NewGuid().ToString("N") + ".db");
            using (OdbcConnection conn = new OdbcConnection(ConnectionString(db)))
            {
                conn.Open();
                string schema = File.ReadAllText(Path.Combine(Repo, "001_VelvarioZENBETRO", "src", "Mpp", "MPPODBC.sql"));
                foreach (string statement in schema.Split(';'))
                {
                    string text = string.Join("\n", statement.Split('\n').Where(l => !l.TrimStart().StartsWith("--"))).Trim();
                    if (text.Length > 0)
                        using (OdbcCommand cmd = new OdbcCommand(text, conn))
                            cmd.ExecuteNonQuery();
                }
                DateTime day = new DateTime(1900, 1, 1);
                Insert(conn, "MSP_PROJECTS", "PROJ_ID", 1, "PROJ_NAME", "Small", "PROJ_PROP_TITLE", "Small project",
                    "PROJ_INFO_CAL_NAME", "Standard", "PROJ_CREATION_DATE", new DateTime(2024, 1, 2), "PROJ_LAST_SAVED", new DateTime(2024, 1, 3),
                    "PROJ_OPT_MINUTES_PER_DAY", 480, "PROJ_OPT_MINUTES_PER_WEEK", 2400, "PROJ_OPT_DUR_ENTRY_FMT", 7, "PROJ_OPT_WORK_ENTRY_FMT", 5,
                    "PROJ_OPT_DEF_START_TIME", day.AddHours(8), "PROJ_OPT_DEF_FINISH_TIME", day.AddHours(17), "PROJ_OPT_CURRENCY_DIGITS", 2,
                    "PROJ_OPT_CURRENCY_SYMBOL", "$", "PROJ_OPT_CURRENCY_POSITION", 0, "PROJ_OPT_FY_START_MONTH", 1, "PROJ_OPT_WEEK_START_DAY", 0);
                Insert(conn, "MSP_CALENDARS", "PROJ_ID", 1, "CAL_UID", 1, "CAL_BASE_UID", -1, "CAL_IS_BASE_CAL", 1, "CAL_NAME", "Standard", "RES_UID", -1);
                Insert(conn, "MSP_CALENDARS", "PROJ_ID", 1, "CAL_UID", 2, "CAL_BASE_UID", 1, "CAL_IS_BASE_CAL", 0, "CAL_NAME", "Ann", "RES_UID", 1);
                for (int d = 1; d <= 7; d++)
                {
                    bool working = d > 1 && d < 7;
                    Insert(conn, "MSP_CALENDAR_DATA", "PROJ_ID", 1, "CAL_UID", 1, "CD_UID", d, "CD_DAY_OR_EXCEPTION", d, "CD_WORKING", working ? 1 : 0,
                        "CD_FROM_TIME1", working ? (object)day.AddHours(8) : null, "CD_TO_TIME1", working ? (object)day.AddHours(12) : null,
                        "CD_FROM_TIME2", working ? (object)day.AddHours(13) : null, "CD_TO_TIME2", working ? (object)day.AddHours(17) : null);
                }
                Insert(conn, "MSP_RESOURCES", "PROJ_ID", 1, "RES_UID", 1, "RES_ID", 1, "RES_NAME", "Ann", "RES_INITIALS", "A", "RES_RTYPE", 1,
                    "RES_MAX_UNITS", 1.0, "RES_STD_RATE", 50.0, "RES_WORK", 1440000.0);
                Insert(conn, "MSP_TASKS", "PROJ_ID", 1, "TASK_UID", 0, "TASK_ID", 0, "TASK_NAME", "Small project", "TASK_OUTLINE_LEVEL", 0,
                    "TASK_IS_SUMMARY", true, "TASK_START_DATE", new DateTime(2024, 1, 8, 8, 0, 0), "TASK_FINISH_DATE", new DateTime(2024, 1, 12, 17, 0, 0),
                    "TASK_DUR", 24000, "TASK_DUR_FMT", 7, "TASK_CAL_UID", -1);
                Insert(conn, "MSP_TASKS", "PROJ_ID", 1, "TASK_UID", 1, "TASK_ID", 1, "TASK_NAME", "Design", "TASK_OUTLINE_LEVEL", 1, "TASK_OUTLINE_NUM", "1",
                    "TASK_START_DATE", new DateTime(2024, 1, 8, 8, 0, 0), "TASK_FINISH_DATE", new DateTime(2024, 1, 9, 17, 0, 0),
                    "TASK_DUR", 9600, "TASK_DUR_FMT", 7, "TASK_CAL_UID", -1);
                Insert(conn, "MSP_TASKS", "PROJ_ID", 1, "TASK_UID", 2, "TASK_ID", 2, "TASK_NAME", "Build", "TASK_OUTLINE_LEVEL", 1, "TASK_OUTLINE_NUM", "2",
                    "TASK_START_DATE", new DateTime(2024, 1, 10, 8, 0, 0), "TASK_FINISH_DATE", new DateTime(2024, 1, 12, 17, 0, 0),
                    "TASK_DUR", 14400, "TASK_DUR_FMT", 7, "TASK_CAL_UID", -1, "TASK_WORK", 1440000.0);
                Insert(conn, "MSP_LINKS", "PROJ_ID", 1, "LINK_PRED_UID", 1, "LINK_SUCC_UID", 2, "LINK_TYPE", 1, "LINK_LAG", 0, "LINK_LAG_FMT", 7);
                Insert(conn, "MSP_ASSIGNMENTS", "PROJ_ID", 1, "ASSN_UID", 1, "TASK_UID", 2, "RES_UID", 1, "ASSN_UNITS", 1.0, "ASSN_WORK", 1440000.0,
                    "ASSN_START_DATE", new DateTime(2024, 1, 10, 8, 0, 0), "ASSN_FINISH_DATE", new DateTime(2024, 1, 12, 17, 0, 0));
            }
            return db;
        }

        // One row; the arguments are column name and value pairs, values passed as parameters.
        // Each command is disposed at once, so that the finalizer frees no statement on its own
        // thread while the next one runs on the connection (a run crashed in the SQLite driver
        // there once).
        internal static void Insert(OdbcConnection conn, string table, params object[] pairs)
        {
            List<string> names = new List<string>();
            OdbcCommand cmd = new OdbcCommand("", conn);
            for (int i = 0; i < pairs.Length; i += 2)
            {
                names.Add((string)pairs[i]);
                object value = pairs[i + 1];
                OdbcParameter p = cmd.Parameters.AddWithValue("p" + i, value ?? DBNull.Value);
                if (value is DateTime)
                    p.OdbcType = OdbcType.DateTime;
            }
            cmd.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" +
                string.Join(", ", names.Select(n => "?")) + ")";
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
