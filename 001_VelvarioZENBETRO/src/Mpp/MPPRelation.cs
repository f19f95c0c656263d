using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// One dependency of a task: the task at the other end (RelTask), the link type and the lag.
    /// A task keeps its predecessors and successors as lists of these, each relation naming the
    /// other task. As text it is written the way MS Project shows it in the Predecessors column:
    /// the other task's ID, then the type unless it is a plain finish-to-start link, then the lag
    /// with its sign: "3", "3SS", "3FS+2 days", "4FF-1 day".
    /// </summary>
    [Serializable]
    public class MPPRelation
    {
        private static readonly string[] TypeCodes = { "FF", "FS", "SF", "SS" };
        private static readonly string[] TypeNames = { "Finish-to-Finish", "Finish-to-Start", "Start-to-Finish", "Start-to-Start" };

        private MPPFile m_file;
        private Task m_task;
        private RelationEnum m_type = RelationEnum.FINISH_START;
        private MPPDuration m_lag;

        public MPPRelation(MPPFile file)
        {
            m_file = file;
        }

        /// <summary>
        /// Reads a relation from its text, for example "3FS+2 days": the task ID, an optional type
        /// (FS when absent) and an optional signed lag in the file's duration format. The task is
        /// looked up by ID in the file.
        /// </summary>
        public MPPRelation(MPPFile file, string relation)
        {
            m_file = file;
            Match m = Regex.Match(relation ?? "", @"^\s*(\d+)\s*(FF|FS|SF|SS)?\s*(([+-])\s*(.+))?$", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                throw new FormatException("Not a task relation: " + relation);
            }
            int id = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            if (file != null && file.TasksIDs != null && file.TasksIDs.Contains(id))
            {
                m_task = (Task)file.TasksIDs[id];
            }
            if (m.Groups[2].Success)
            {
                m_type = (RelationEnum)Array.IndexOf(TypeCodes, m.Groups[2].Value.ToUpperInvariant());
            }
            if (m.Groups[3].Success)
            {
                MPPDuration lag = new MPPDuration(file, m.Groups[5].Value.Trim());
                m_lag = m.Groups[4].Value == "-" ? new MPPDuration(file, -lag.Duration, lag.Type, lag.Estimated) : lag;
            }
        }

        /// <summary>The task at the other end of the link.</summary>
        public Task RelTask
        {
            get { return m_task; }
            set { m_task = value; }
        }

        public RelationEnum Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>The lag; negative for a lead. Null when the reader set none.</summary>
        public MPPDuration Duration
        {
            get { return m_lag; }
            set { m_lag = value; }
        }

        /// <summary>The file whose options and language format the lag.</summary>
        public MPPFile File
        {
            get { return m_file; }
            set { m_file = value; }
        }

        /// <summary>The short type: FF, FS, SF or SS.</summary>
        public string TypeString
        {
            get { return TypeCodes[(int)m_type]; }
        }

        /// <summary>The type written out, for example "Finish-to-Start (FS)".</summary>
        public string FullTypeString
        {
            get { return TypeNames[(int)m_type] + " (" + TypeString + ")"; }
        }

        public override string ToString()
        {
            return ToString(RelationTypeEnum.ID);
        }

        public string ToString(RelationTypeEnum relType)
        {
            return ToString(relType, null);
        }

        /// <summary>
        /// The relation as text, naming the other task by ID, unique ID or WBS code. DEFAULT names
        /// it by ID and always writes the type and the lag, so that two relations that differ in
        /// any of the three never give the same text. The lag's unit label comes from lang, or
        /// from the file's language when lang is null.
        /// </summary>
        public string ToString(RelationTypeEnum relType, Lang lang)
        {
            if (m_task == null)
            {
                return "";
            }
            string text;
            switch (relType)
            {
                case RelationTypeEnum.UNIQUEID:
                    text = m_task.UniqueID.ToString(CultureInfo.InvariantCulture);
                    break;
                case RelationTypeEnum.WBS:
                    text = m_task.WBS ?? "";
                    break;
                default:
                    text = m_task.VisibleID.ToString(CultureInfo.InvariantCulture);
                    break;
            }
            bool hasLag = m_lag != null && m_lag.Duration != 0;
            if (hasLag || m_type != RelationEnum.FINISH_START || relType == RelationTypeEnum.DEFAULT)
            {
                text += TypeString;
            }
            if (hasLag || relType == RelationTypeEnum.DEFAULT)
            {
                text += LagText(lang);
            }
            return text;
        }

        private string LagText(Lang lang)
        {
            if (m_lag == null || m_lag.ParentFile == null)
            {
                return "+0";
            }
            string lag = lang != null ? m_lag.ToString(lang) : m_lag.ToString();
            return (lag.StartsWith("-") ? "" : "+") + lag;
        }

        /// <summary>
        /// Orders two relations by their other task (by number for IDs and unique IDs, by text
        /// for WBS codes), then by type, then by lag. A null relation sorts first.
        /// </summary>
        public static int Compare(RelationTypeEnum relType, MPPRelation a, MPPRelation b)
        {
            if (a == null || b == null)
            {
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            }
            if (a.m_task == null || b.m_task == null)
            {
                return (a.m_task == null ? 0 : 1) - (b.m_task == null ? 0 : 1);
            }
            int result;
            switch (relType)
            {
                case RelationTypeEnum.UNIQUEID:
                    result = a.m_task.UniqueID.CompareTo(b.m_task.UniqueID);
                    break;
                case RelationTypeEnum.WBS:
                    result = string.Compare(a.m_task.WBS, b.m_task.WBS, StringComparison.Ordinal);
                    break;
                default:
                    result = a.m_task.VisibleID.CompareTo(b.m_task.VisibleID);
                    break;
            }
            if (result == 0)
            {
                result = a.m_type.CompareTo(b.m_type);
            }
            if (result == 0)
            {
                decimal lagA = a.m_lag == null ? 0 : a.m_lag.Duration;
                decimal lagB = b.m_lag == null ? 0 : b.m_lag.Duration;
                result = lagA.CompareTo(lagB);
            }
            return result;
        }
    }
}
