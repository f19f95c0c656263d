/*
 * Holds the autofilter state of one column: its field type, class type, screen type, selected
 * filter item and the file it reads from. IsActive and GetList decide which value list a column
 * offers: when a specific item is selected, the column's own values from the active view are used;
 * otherwise the list is built from items the caller passes in. ListParticularItems picks its tasks
 * or resources by screen type and, on usage screens, also adds the values of resource assignments.
 * AllItems and RelationList are built on first read and kept; Reset puts the selection back to
 * "All".
 */
using System;
using System.Collections;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.ZENBETRO.Mpp
{
    public class ColumnAutoFilter
    {
        /// <summary>
        /// Read by IsActive; replaced by the constructors, the SelectedItem setter and Reset.
        /// </summary>
        private AutoFilterListItem mSelectedItem; // a selection of a list item
        /// <summary>
        /// Overwritten on every read of ListParticularItems, so it only briefly holds the latest
        /// rebuilt list.
        /// </summary>
        private AFList mListParticularItems; // list of particular items -> every value of this column
        private AFList mListFilteredItems; // list of particular items in correlation with filters
        /// <summary>
        /// Filled once by AllItems in a fixed order: the All item, the Custom item, then any
        /// type-specific items.
        /// </summary>
        private ArrayList mAllItems; // a list of ALL_ITEMS, CUSTOM and this column
        private ColumnRelationList mRelationList; // list of relationships (if e.g. PREDECESSORS)
        private int mFieldType;
        private ClassType mClassType;
        private ScreenTypes mScreenTypes;
        /// <summary>
        /// Passed unchanged to every MPPTextList.GetAFSortedList call made here.
        /// </summary>
        public Boolean GroupActive = false; 

        public MPPFile mFile;

        public AutoFilterListItem SelectedItem
        {
            get { return mSelectedItem; }
            set { mSelectedItem = value; }
        }

        /// <summary>
        /// False only when the selection is a generic tag of type All. Any other selection counts
        /// as active, including a null one, because the "is" test fails on null and falls through
        /// to true.
        /// </summary>
        public Boolean IsActive
        {
            get
            {
                if (mSelectedItem is AutoFilterListItemGenericTag)
                {
                    if (((AutoFilterListItemGenericTag)mSelectedItem).InformationType == AutoFilterListItemGenericTag.GenericInformationTypes.All)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// When active, the Items argument is ignored and the list comes from the active view
        /// through ListParticularItems. When inactive, the list is built from Items using this
        /// column's own class type.
        /// </summary>
        public Velvario.ZENBETRO.Mpp.AFList GetList(ArrayList Items)
        {
            if (IsActive)
            {
                return ListParticularItems;
            }
            return MPPTextList.GetAFSortedList(mFieldType, mClassType, Items, mFile, GroupActive);
        }


        public Velvario.ZENBETRO.Mpp.AFList ListParticularItems
        {
            get
            {
                // Clearing the field before the null check makes every read rebuild the list. A
                // value stored through the setter is therefore not returned by the next read.
                mListParticularItems = null; 
                if (mListParticularItems == null)
                {
                    switch (ScreenTypes)
                    {
                        // These two screen types, and any screen type not listed, leave the field
                        // null, so the getter returns null for them.
                        case ScreenTypes.RESOURCE_FORM:
                            break;
                        case ScreenTypes.RESOURCE_GRAPH:
                            break;
                        case ScreenTypes.GANTT_CHART:
                        case ScreenTypes.TASK_SHEET:
                            // Uses ClassType.TASK whatever class type the column was built with.
                            mListParticularItems = MPPTextList.GetAFSortedList(FieldType, ClassType.TASK, mFile.ActiveViewData.AllFiltredTasks, mFile, GroupActive);
                            break;
                        case ScreenTypes.RESOURCE_SHEET:
                            mListParticularItems = MPPTextList.GetAFSortedList(FieldType, ClassType.RESOURCE, mFile.ActiveViewData.AllFiltredResource, mFile, GroupActive);
                            break;
                        case ScreenTypes.TASK_USAGE:
                            mListParticularItems = MPPTextList.GetAFSortedList(FieldType, ClassType.TASK, mFile.ActiveViewData.AllFiltredTasks, mFile, GroupActive);
                            // Adds assignment values only for tasks that are not collapsed and
                            // have no collapsed parent, and only for assignments that have a
                            // resource. AFList.Add drops values whose lowercased text is already
                            // present, and it marks the list unsorted when it adds one.
                            foreach (Task mTask in mFile.ActiveViewData.AllFiltredTasks)
                            {
                                if (!mTask.Collapsed && !mTask.HasACollapsedParent)
                                {
                                    // every time if Entry
                                    if (mTask.ResourceAssignments != null)
                                    {
                                        if (mTask.ResourceAssignments.Count > 0)
                                        {
                                            foreach (ResourceAssignment mAss in mTask.ResourceAssignments)
                                            {
                                                if (mAss.Resource != null)
                                                {
                                                    // A null value is skipped, so assignments with no
                                                    // value for this field add nothing.
                                                    Object temp = MPPFields.GetAssignmentPropertyValue(FieldType, mAss, ClassType.TASK);
                                                    if (temp != null)
                                                    {
                                                        mListParticularItems.Add(null, mFieldType, Velvario.ZENBETRO.Mpp.ClassType.TASK, temp);
                                                    }
                                                }
                                            }
                                        }
                                    } 
                                }
                            }
                            break;
                        case ScreenTypes.RESOURCE_USAGE:
                            mListParticularItems = MPPTextList.GetAFSortedList(FieldType, ClassType.RESOURCE, mFile.ActiveViewData.AllFiltredResource, mFile, GroupActive);
                            // A resource's assignments are read only when it is not collapsed in
                            // the resource usage view and its assignment list is non-null and
                            // non-empty.
                            foreach (Resource mRes in mFile.ActiveViewData.AllFiltredResource)
                            {
                                if (mRes.ResourceAssignments != null)
                                {
                                    if (!mRes.CollapsedInResourceUsage)
                                    {
                                        if (mRes.ResourceAssignments.Count > 0)
                                        {
                                            foreach (ResourceAssignment mAss in mRes.ResourceAssignments)
                                            {
                                                Object temp = MPPFields.GetAssignmentPropertyValue(FieldType, mAss, ClassType.RESOURCE);
                                                if (temp != null)
                                                {
                                                    mListParticularItems.Add(null, mFieldType, Velvario.ZENBETRO.Mpp.ClassType.RESOURCE, temp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Also adds values from task assignments that have no resource, read
                            // with ClassType.RESOURCE. Unlike the task usage loop, no collapsed
                            // check is made on the task here.
                            foreach (Task mTask in mFile.ActiveViewData.AllFiltredTasks)
                            {
                                //evey time if Entry
                                if (mTask.ResourceAssignments != null)
                                {
                                    if (mTask.ResourceAssignments.Count > 0)
                                    {
                                        foreach (ResourceAssignment mAss in mTask.ResourceAssignments)
                                        {
                                            if (mAss.Resource == null)
                                            {
                                                Object temp = MPPFields.GetAssignmentPropertyValue(FieldType, mAss, ClassType.RESOURCE);
                                                if (temp != null)
                                                {
                                                    mListParticularItems.Add(null, mFieldType, Velvario.ZENBETRO.Mpp.ClassType.RESOURCE, temp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Material reactivate
                            if (FieldType != 1) { break; }

                            // Runs only when FieldType is 1. It builds a Resource from the file
                            // with the flag true and adds its value for this field, tagged with
                            // ClassType.TASK rather than RESOURCE.
                            Resource MaterialResource = new Resource(mFile, true);
                            Object prop = MPPFields.GetResourcePropertyValue(mFieldType, MaterialResource);
                            if (prop != null)
                            {
                                mListParticularItems.Add(null, mFieldType, Velvario.ZENBETRO.Mpp.ClassType.TASK, prop);
                            }
                            break;
                        case ScreenTypes.TEAM_PLANNER:
                            mListParticularItems = MPPTextList.GetAFSortedList(FieldType, ClassType.RESOURCE, mFile.ActiveViewData.AllFiltredResource, mFile, GroupActive);
                            break;
                    }
                }
                return mListParticularItems; 
            }
            set { mListParticularItems = value; }
        }

        public Velvario.ZENBETRO.Mpp.AFList ListFilteredItems
        {
            get { return mListFilteredItems; }
            set { mListFilteredItems = value; }
        }

        public ArrayList AllItems
        {
            get
            {
                // Built once and then cached. Later changes to the selection do not rebuild this
                // list.
                if (mAllItems == null)
                {
                    mAllItems = new ArrayList();
                    // The All item is created with MPPType.NONE, while the Custom item gets the
                    // type derived from this column's field and class type.
                    AutoFilterListItemGenericTag tempAllItems = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.All, GetFieldType.MPPType.NONE);
                    AutoFilterListItemGenericTag tempCustomItems = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom, GetFieldType.GetType(FieldType, ClassType));
                    AutoFilterListItemValueTag[] tempTypeSpecificItems = AutoFilterListItemValueTag.CreateArrayWithSpecificFilter(mFile, ClassType, FieldType);

                    mAllItems.Add(tempAllItems);
                    mAllItems.Add(tempCustomItems);
                    // When no type-specific items exist, the list holds only the All and Custom
                    // items.
                    if (tempTypeSpecificItems != null)
                    {
                        mAllItems.AddRange(tempTypeSpecificItems);
                    }

                }
                return mAllItems;
            }
        }

        public ColumnRelationList RelationList
        {
            get {
                // When the file has no relationship for this field and class, the field stays null
                // and the lookup is repeated on the next read.
                if (mRelationList == null)
                {
                    ColumnRelationshipValue rc = mFile.ColumnRelationship.getRelationshipValue(FieldType, ClassType);
                    if (rc != null)
                    {
                        mRelationList = rc.RelationList; 
                    } else {
                        mRelationList = null; 
                    }
                }
                
                return mRelationList; 

            }
        }

        /// <summary>
        /// Field and class type have no setters; only the constructors assign them, so they are
        /// fixed for the object's lifetime.
        /// </summary>
        public int FieldType
        {
            get { return mFieldType; }
        }

        public ClassType ClassType
        {
            get { return mClassType; }
        }

        public ScreenTypes ScreenTypes
        {
            get { return mScreenTypes; }
        }



        // constructor for AF of particular MPP file

        public ColumnAutoFilter(MPPFile mFile, AutoFilterListItem mSelectedItem, int mFieldType, ClassType mClassType, ScreenTypes mScreenTypes)
        {
            // Takes the selection exactly as given. All cached lists start null so that their
            // getters build them on first use.
            this.mFieldType = mFieldType;
            this.mClassType = mClassType;
            this.mSelectedItem = mSelectedItem;
            this.mScreenTypes = mScreenTypes;
            this.mFile = mFile;
            mListParticularItems = null;
            mListFilteredItems = null;
            mAllItems = null;
            mRelationList = null;
        }

        public ColumnAutoFilter(MPPFile mFile, AutoFilterListItemGenericTag.GenericInformationTypes InformationTypes, int mFieldType, ClassType mClassType, ScreenTypes mScreenTypes)
        {
            this.mFieldType = mFieldType;
            this.mClassType = mClassType;
            // Reads FieldType and ClassType through their properties, so mFieldType and mClassType
            // must be assigned before this line. Otherwise GetType would receive the defaults.
            GetFieldType.MPPType tempType = GetFieldType.GetType(FieldType, ClassType);
            AutoFilterListItemGenericTag mAFLIGT = new AutoFilterListItemGenericTag(mFile, InformationTypes, tempType);
            mSelectedItem = mAFLIGT;
            this.mScreenTypes = mScreenTypes;
            this.mFile = mFile;
            mListParticularItems = null;
            mListFilteredItems = null;
            mAllItems = null;
            mRelationList = null;
        }

        public void Reset()
        {
            // Replaces the selection with a generic All tag, which makes IsActive return false.
            // The cached AllItems and RelationList are kept.
            GetFieldType.MPPType tempType = GetFieldType.GetType(FieldType, ClassType);
            AutoFilterListItemGenericTag mAFLIGT = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.All, tempType);
            mSelectedItem = mAFLIGT;
        }

    }
}
