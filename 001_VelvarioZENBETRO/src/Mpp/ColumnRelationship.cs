/*
 * Keeps one shared, lazily loaded table of task rows and one of resource rows, read from XML,
 * where each row names its related columns by category or type. getRelationshipValue is the entry
 * point: on the first call for a class type, or after a failed load, it reads the rows, resolves
 * each row's display title through the Lang given to SetLang, then resolves the field ID for that
 * title, and caches the list. It then finds the row with the requested field ID and, on first use,
 * builds that row's RelationList of related column titles, which stays attached to the row for
 * later calls. Set SetLang and WhattoRead before the first lookup for each type, because a list
 * that loaded successfully is never read again.
 */
using System;
using Velvario.ZENBETRO.Mpp;
using System.Xml;
using System.Reflection;

namespace Velvario.ZENBETRO.Mpp
{
    [Serializable]
    public sealed class ColumnRelationship
    {
        /// <summary>
        /// TEXT keeps only the text content of each field element; XML keeps the element's inner
        /// markup as written.
        /// </summary>
        public enum WhatToRead { TEXT, XML };
        private WhatToRead mWhatToRead;
        private Lang mLang;
        /// <summary>
        /// The load flags stay false after a failed load, so the next lookup of that type tries the
        /// load again.
        /// </summary>
        private Boolean TaskFileLoaded;
        private Boolean ResourceFileLoaded;
        /// <summary>
        /// Created once when the type initializes, so every caller shares the same lists, flags and
        /// language.
        /// </summary>
        private static readonly ColumnRelationship mInstance = new ColumnRelationship();

        public static ColumnRelationship Instance
        {
            get
            {
                return mInstance;
            }
        }

        private ColumnRelationship()
        {
            TaskFileLoaded = false;
            ResourceFileLoaded = false;
        }

        /// <summary>
        /// This is write-only, and it affects only loads that happen after it is set.
        /// </summary>
        public WhatToRead WhattoRead
        {
            set
            {
                this.mWhatToRead = value;
            }
        }

        /// <summary>
        /// Files to read the task and resource relationships from instead of the copies built into
        /// this assembly; used when set and the file exists.
        /// </summary>
        public string TaskPath;
        public string ResourcePath;

        /// <summary>
        /// The load methods fill these lists, and the stored rows are then changed in place as
        /// their titles, field IDs and relation lists are written onto them.
        /// </summary>
        System.Collections.ArrayList TaskColumnList = new System.Collections.ArrayList();
        System.Collections.ArrayList ResourceColumnList = new System.Collections.ArrayList();


        /// <summary>
        /// Load xml file to contain in instance class
        /// </summary>
        private void LoadTaskRelationshipFile()
        {
            // Any failure while reading or resolving is swallowed here. If title or field lookup
            // throws, the list has already been replaced, but the flag stays false, so the whole
            // load runs again on the next lookup.
            try
            {
                this.TaskColumnList = LoadRelationshipFile(mWhatToRead, "Task.xml", TaskPath);
                this.ProcessTaskRelationship();
                TaskFileLoaded = true;
            }
            catch
            {
                TaskFileLoaded = false;
            }
        }

        private void LoadResourceRelationshipFile()
        {
            try
            {
                this.ResourceColumnList = LoadRelationshipFile(mWhatToRead, "Resource.xml", ResourcePath);
                this.ProcessResourceRelationship();
                ResourceFileLoaded = true;
            }
            catch
            {
                ResourceFileLoaded = false;
            }
        }


        private System.Collections.ArrayList LoadRelationshipFile(WhatToRead m_WhatToRead, String name, String path)
        {
            System.Collections.ArrayList aTaskColumnList = new System.Collections.ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            var asm = this.GetType().Assembly;
            // Reads the given file, else the embedded resource named "Velvario.ZENBETRO.xml."
            // followed by the file name, for example "Velvario.ZENBETRO.xml.Task.xml".
            if (!String.IsNullOrEmpty(path) && System.IO.File.Exists(path))
                xmlDoc.Load(path);
            else
                xmlDoc.Load(asm.GetManifestResourceStream("Velvario.ZENBETRO.xml." + name));

            // Selects Row elements under a Root element at any depth. Rows with no child nodes are
            // skipped, unknown child elements are ignored, and any field with no element stays
            // null; if a field element appears twice in a row, the later one wins.
            foreach (XmlNode node in xmlDoc.SelectNodes("//Root/Row"))
            {
                if (node.HasChildNodes)
                {
                    ColumnRelationshipValue data = new ColumnRelationshipValue();

                    for (XmlNode subNode = node.FirstChild; subNode != null; subNode = subNode.NextSibling)
                    {
                        switch (subNode.Name)
                        {
                            case "Name": data.Name = m_WhatToRead == ColumnRelationship.WhatToRead.TEXT ? subNode.InnerText : subNode.InnerXml; break;
                            case "Type": data.Type = m_WhatToRead == ColumnRelationship.WhatToRead.TEXT ? subNode.InnerText : subNode.InnerXml; break;
                            case "Category": data.Category = m_WhatToRead == ColumnRelationship.WhatToRead.TEXT ? subNode.InnerText : subNode.InnerXml; break;
                            case "Relationship": data.Relationship = m_WhatToRead == ColumnRelationship.WhatToRead.TEXT ? subNode.InnerText : subNode.InnerXml; break;
                            case "KeyForLanguage": data.KeyForLanguage = m_WhatToRead == ColumnRelationship.WhatToRead.TEXT ? subNode.InnerText : subNode.InnerXml; break;
                        }
                    }

                    aTaskColumnList.Add(data);
                }
            }

            return aTaskColumnList;
        }


        private void SetTaskColumnTitle()
        {
            foreach (ColumnRelationshipValue o in TaskColumnList)
            {
                if (o.KeyForLanguage != null)
                {
                    // Rows without a language key keep a null title and later get no field ID;
                    // relation lookups also skip them.
                    o.ColumnTitle = mLang.ValueForKey(o.KeyForLanguage);
                }
            }
        }

        private void SetResourceColumnTitle()
        {
            foreach (ColumnRelationshipValue o in ResourceColumnList)
            {
                if (o.KeyForLanguage != null)
                {
                    o.ColumnTitle = mLang.ValueForKey(o.KeyForLanguage);
                }
            }
        }

        private void SetTaskColumnIndex()
        {
            ColumnTitles mcolumnTitle = new ColumnTitles(mLang);

            foreach (ColumnRelationshipValue o in TaskColumnList)
            {
                // Rows without a title keep FieldType 0.
                if (o.ColumnTitle != null)
                {
                    o.FieldType = mcolumnTitle.GetFieldIDByTitle(ClassType.TASK, o.ColumnTitle);
                }
            }
        }

        private void SetResourceColumnIndex()
        {
            ColumnTitles mcolumnTitle = new ColumnTitles(mLang);

            foreach (ColumnRelationshipValue o in ResourceColumnList)
            {
                if (o.ColumnTitle != null)
                {
                    o.FieldType = mcolumnTitle.GetFieldIDByTitle(ClassType.RESOURCE, o.ColumnTitle);
                }
            }
        }


        /// <summary>
        /// Call this before the first lookup, because title resolution dereferences this value; a
        /// failure there is caught by the load method and leaves the type unloaded.
        /// </summary>
        public void SetLang(Lang mLang)
        {
            this.mLang = mLang;
        }

        private void ProcessTaskRelationship()
        {
            this.SetTaskColumnTitle();
            this.SetTaskColumnIndex();
        }

        private void ProcessResourceRelationship()
        {
            this.SetResourceColumnTitle();
            this.SetResourceColumnIndex();
        }

        /// <summary>
        /// Scans every row that has a language key and the requested field ID. A match whose
        /// RelationList already exists is returned at once; otherwise its list is built and the
        /// scan goes on, so with several matches the last one processed is returned. Returns null
        /// when nothing matches.
        /// </summary>
        private ColumnRelationshipValue getTaskRelationshipValue(Int32 FieldType)
        {
            ColumnRelationshipValue MyReturnValue = null;

            foreach (ColumnRelationshipValue o in TaskColumnList)
            {
                try
                {
                    if ((o.KeyForLanguage == null) || (FieldType != o.FieldType))
                    {
                        continue;
                    }
                }
                catch
                {
                    MyReturnValue = null;
                }

                if (o.RelationList != null)
                {
                    MyReturnValue = o;
                    break;
                }

                o.RelationList = new ColumnRelationList();
                // Spaces are stripped and the text is split on commas, so a matched row needs a
                // non-null Relationship. For example, "Date, NULL" on a row of Type "Cost" adds
                // the titles of every keyed row whose Category or Type is "Date". It also adds
                // every keyed row whose Category is "NULL" and whose Type is "Cost", and the
                // matched row itself can be among them.
                String[] Relationship = o.Relationship.Replace(" ", "").Split(new char[] { ',' });
                foreach (ColumnRelationshipValue i in TaskColumnList)
                {
                    if (i.KeyForLanguage != null)
                    {
                        foreach (String sub in Relationship)
                        {
                            if (sub.CompareTo("NULL") != 0)
                            {
                                if ((sub.CompareTo(i.Category) == 0) || (sub.CompareTo(i.Type) == 0))
                                {
                                    o.RelationList.Add(new ColumnRelationListValue(i.ColumnTitle));
                                }
                            }
                            else
                            {
                                if ((sub.CompareTo(i.Category) == 0) && (o.Type.CompareTo(i.Type) == 0))
                                {
                                    o.RelationList.Add(new ColumnRelationListValue(i.ColumnTitle));
                                }
                            }
                        }
                    }
                }
                MyReturnValue = o;
            }

            return MyReturnValue;
        }

        /// <summary>
        /// Uses the same matching and list building as the task lookup, without the try block
        /// around the filter. The same rule applies: an existing list is returned at once,
        /// otherwise the last match processed is returned.
        /// </summary>
        private ColumnRelationshipValue getResourceRelationshipValue(Int32 FieldType)
        {
            ColumnRelationshipValue MyReturnValue = null;

            foreach (ColumnRelationshipValue o in ResourceColumnList)
            {
                if ((o.KeyForLanguage != null) && (FieldType == o.FieldType))
                {
                    if (o.RelationList == null)
                    {
                        o.RelationList = new ColumnRelationList();
                        String[] Relationship = o.Relationship.Replace(" ", "").Split(new char[] { ',' });

                        foreach (ColumnRelationshipValue i in ResourceColumnList)
                        {
                            if (i.KeyForLanguage != null)
                            {
                                foreach (String sub in Relationship)
                                {
                                    if (sub.CompareTo("NULL") != 0)
                                    {
                                        if ((sub.CompareTo(i.Category) == 0) || (sub.CompareTo(i.Type) == 0))
                                        {
                                            o.RelationList.Add(new ColumnRelationListValue(i.ColumnTitle));
                                        }
                                    }
                                    else
                                    {
                                        if ((sub.CompareTo(i.Category) == 0) && (o.Type.CompareTo(i.Type) == 0))
                                        {
                                            o.RelationList.Add(new ColumnRelationListValue(i.ColumnTitle));
                                        }
                                    }
                                }
                            }
                        }

                        MyReturnValue = o;
                    }
                    else
                    {
                        MyReturnValue = o;
                        break;
                    }
                }
            }

            return MyReturnValue;
        }

        /// <summary>
        /// Unknown class types return null without loading anything. A successful load is never
        /// repeated, while a failed one is retried on the next call; either way, the lookup then
        /// runs on whatever list is held.
        /// </summary>
        public ColumnRelationshipValue getRelationshipValue(Int32 mFieldID, ClassType mClassType)
        {
            ColumnRelationshipValue MyReturnvalue = null;

            switch (mClassType)
            {
                case ClassType.TASK:
                    if (!TaskFileLoaded)
                    {
                        this.LoadTaskRelationshipFile();
                    }
                    MyReturnvalue = this.getTaskRelationshipValue(mFieldID);
                    break;
                case ClassType.RESOURCE:
                    if (!ResourceFileLoaded)
                    {
                        this.LoadResourceRelationshipFile();
                    }
                    MyReturnvalue = this.getResourceRelationshipValue(mFieldID);
                    break;
            }

            return MyReturnvalue;
        }



    }

}
