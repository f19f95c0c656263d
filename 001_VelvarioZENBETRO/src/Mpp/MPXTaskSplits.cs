/*
 * Keeps task split entries in an ArrayList without duplicates, filters them by task identifier,
 * and turns each one into a TaskSplit XML element whose TaskUniqueID, SplitStart and SplitFinish
 * attributes hold the entry's string forms.
 */
using System;
using System.Collections;
using System.Xml;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.ZENBETRO.Mpp
{
    [Serializable()]
    public class MPXTaskSplits : ArrayList
    {
        public MPXTaskSplits()
        {
        }
        /// <summary>
        /// Hides ArrayList's indexer with a read-only typed one; the cast throws
        /// InvalidCastException if something other than an MPXTaskSplit was stored through the base
        /// list.
        /// </summary>
        new public MPXTaskSplit this[int index]
        {
            get
            {
                return (MPXTaskSplit)((ArrayList)this)[index];
            }
        }
        /// <summary>
        /// Contains and IndexOf compare with Equals, so adding an item that is already present
        /// leaves the list unchanged and returns the index of its first match.
        /// </summary>
        internal int Add(MPXTaskSplit taskSplit)
        {
            int idx;
            if (!this.Contains(taskSplit))
            {
                idx = base.Add(taskSplit);
            }
            else
            {
                idx = this.IndexOf(taskSplit);
            }
            return idx;
        }
        internal XmlElement[] ToXMLElements(XmlDocument xmlDoc)
        {
            // Builds one element per item in list order, so an empty list gives an empty array;
            // the elements are created by xmlDoc but not appended to it.
            XmlElement[] xe = new XmlElement[Count];
            for (int i = 0; i < Count; i++)
            {
                XmlElement taskSplitElement = xmlDoc.CreateElement("TaskSplit");
                XmlAttribute taskUidAttr = xmlDoc.CreateAttribute("TaskUniqueID");
                XmlAttribute startAttr = xmlDoc.CreateAttribute("SplitStart");
                XmlAttribute finishAttr = xmlDoc.CreateAttribute("SplitFinish");
                taskUidAttr.Value = this[i].TaskId.ToString();
                startAttr.Value = this[i].Start.ToString();
                finishAttr.Value = this[i].Finish.ToString();
                taskSplitElement.Attributes.RemoveAll();
                taskSplitElement.Attributes.Append(taskUidAttr);
                taskSplitElement.Attributes.Append(startAttr);
                taskSplitElement.Attributes.Append(finishAttr);
                xe[i] = taskSplitElement;
            }
            return xe;
        }
        public MPXTaskSplits SelectByUniqueID(int uid)
        {
            try
            {
                MPXTaskSplits foundSplits = new MPXTaskSplits();
                foreach (MPXTaskSplit t in this)
                {
                    // The cast calls ArrayList.Add, which skips this class's duplicate check.
                    if (t.TaskId == uid) ((ArrayList)foundSplits).Add(t);
                }
                return foundSplits;
            }
            catch (Exception ex)
            {
                throw new Exception("MPXTaskSplits.SelectByUniqueID: " + ex.Message);
            }
        }
    }
}
