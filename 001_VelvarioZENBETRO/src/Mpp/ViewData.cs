/*
 * Holds the saved settings of one named project view and turns them into the lists of tasks or
 * resources the view shows. ViewData keeps its table, filter, group and sort choices by name, and
 * keeps its layout and print texts. SetRel binds a view to an MPPFile, resolving those names into
 * Table, Filter and Group objects and adding the view's name to every task's or resource's
 * ParentItem map. Fill then sorts, filters and groups the file's items into per-view lists, and
 * Clone copies the saved settings into a fresh view. GanttLayout and TPLayout store bar heights as
 * indexes into the static height lists. Props9 reads a stream of size-prefixed blocks into a map
 * keyed by block type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Velvario.ZENBETRO.Mpp {
	[Serializable]
	public class ViewData : IDisposable, ICloneable {
		/// <summary>
		/// Gantt bar heights by index; GanttLayout.BarHeight reads this list, so a stored index of
		/// 3 yields 12, and only indexes 0 to 6 are valid.
		/// </summary>
		public static int[] BarHeightList = new int[7] {6, 8, 10, 12, 14, 18, 24}; 
		/// <summary>
		/// Team planner row heights by index, 0 to 9; SetRel stores index 1 for a fresh team
		/// planner, which reads back as 42.
		/// </summary>
		public static int[] BarHeightListTeamPlanner = new int[]{24, 42, 60, 78, 96, 114, 132, 150, 168, 186}; 
		/// <summary>
		/// Unscheduled-row heights by index, stepping by 18 from 18 to 180.
		/// </summary>
		public static int[] BarHeightListUnscheduled = new int[]{18, 36, 54, 72, 90, 108, 126, 144, 162, 180}; 

		/// <summary>
		/// SINGLE and Full share the value of SingleView, and COMBINED shares the value of
		/// CombinationView, so comparisons cannot tell the aliases apart.
		/// </summary>
		public enum LayoutType{SingleView = 0, CombinationView = 1, SINGLE = SingleView, COMBINED = CombinationView, Full = SingleView}
		public enum ItemsTypes{TASK = 0, RESOURCE = 1, ASSIGNMENT = 2}

		/// <summary>
		/// Indexes into TextStyles of the styles for the text beside, above, below and inside the
		/// bars.
		/// </summary>
		public enum FieldsTextStyle{FIELDTEXT_LEFT = 8, FIELDTEXT_RIGHT = 9, FIELDTEXT_TOP = 10, FIELDTEXT_BOTTOM = 11, FIELDTEXT_INSIDE = 12}

		/// <summary>
		/// The kinds of items a view's table holds, as ItemsType values.
		/// </summary>
		public static class TableContents
		{
			public const ClassType MSP_TC_TASK = ClassType.TASK;
			public const ClassType MSP_TC_RESOURCE = ClassType.RESOURCE;
		}

		

		/// <summary>
		/// When this is CombinationView, SetRel takes ItemsType from the view named in ViewTop, or
		/// marks this view Deleted if that view is gone.
		/// </summary>
		public LayoutType Layout;

		public string Name;
		public ScreenTypes ScreenType;
		public string TableName;
		public string GroupName;
		public string FilterName;
		public bool HighlightFilter;
		public bool ShowInMenu;
		/// <summary>
		/// The constructor sets Top and Bottom to -2.
		/// </summary>
		public int Top;
		public int Bottom;
		public string ViewTop;
		public string ViewBottom;

		public string Header_RTF_Left;
		public string Header_RTF_Center;
		public string Header_RTF_Right;

		public string Footer_RTF_Left;
		public string Footer_RTF_Center;
		public string Footer_RTF_Right;
		public string Legend_RTF_Left;
		public string Legend_RTF_Center;
		public string Legend_RTF_Right;
		public LegendType LegendType;

		/// <summary>
		/// Not serialized, so after deserialization this is null until SetRel or Fill assigns the
		/// file.
		/// </summary>
		[NonSerialized]
		private MPPFile _mFile;
		public MPPFile mFile {
			get {
				return _mFile;
			}
			set {
				_mFile = value;
			}
		}

		[NonSerialized]
		public Font LegendBarLabelsFont;
		public Color LegendBarLabelsColor = Color.Black;
		public double LegendWidth=2;

		/// <summary>
		/// A criterion of 65535 means unset; the constructor sets all three this way, and SetRel
		/// replaces criterion 1 with Alternate_Criteria when all three are still unset.
		/// </summary>
		public int Sort_Criteria_1;
		public bool Sort_Criteria_1_Ascending;
		public int Sort_Criteria_2;
		public bool Sort_Criteria_2_Ascending;
		public int Sort_Criteria_3;
		public bool Sort_Criteria_3_Ascending;
		public int Alternate_Criteria;
		public bool Alternate_Criteria_Ascending;

		[NonSerialized]
		public bool IsCustom;

		[NonSerialized]
		public AutoFilter AutoFilter;
		[NonSerialized]
		public ProgressLines ProgressLines;
		[NonSerialized]
		public Filter NewFilter;
		[NonSerialized]
		public bool NewHighlight;

		[NonSerialized]
		public ArrayList Drawings;
		[NonSerialized]
		public Object AdvancedPrintSettings;

		public int ID;

		//*************************************************//
		//* Non Saved variables                           *//
		//*************************************************//
		[NonSerialized]
		public Table Table;

		/// <summary>
		/// Resolved by SetRel from FilterName and ItemsType; Fill calls FilterList on it without a
		/// null check.
		/// </summary>
		[NonSerialized]
		public Filter Filter;
		[NonSerialized]
		public bool Highlight;

		/// <summary>
		/// Resolved by SetRel from GroupName and ItemsType; Fill calls GroupList on it in both
		/// branches.
		/// </summary>
		[NonSerialized]
		public Group Group;
		[NonSerialized]
		public Sort Sort;


		/// <summary>
		/// Picks the branch in SetRel and Fill: TASK selects the task lists, and every other value
		/// selects the resource lists.
		/// </summary>
		public ClassType ItemsType;

		public Timescale Timescale;
		public GanttLayout GLayout;
		public TPLayout TPLayout;
		public Gridlines GGridlines;
		public TextStyle[] TextStyles;
		public ArrayList BarStyles;
		public ArrayList BoxStyles;
		/// <summary>
		/// The constructor sets Split to 256.
		/// </summary>
		public int Split;
		public int BarRows;
		public int[] TextTop;
		public int[] TextBottom;

		[NonSerialized]
		public Timescale LowerTimescale;

		public bool IsTaskUpdate;
		/// <summary>
		/// Set by SetRel when a combination view's top view is missing, and SetRel then returns
		/// before resolving anything else.
		/// </summary>
		[NonSerialized]
		public bool Deleted;
		/// <summary>
		/// SetRel sets Regroup and Resort to true, and FillItems acts on Refilter and Resort and
		/// then clears all three flags.
		/// </summary>
		[NonSerialized]
		public bool Regroup;
		[NonSerialized]
		public bool Refilter;
		[NonSerialized]
		public bool Resort;

		[NonSerialized]
		public ArrayList AllItems;
		[NonSerialized]
		public ArrayList Items;
		[NonSerialized]
		public bool ScreenReconstruct;
		[NonSerialized]
		public Object Tag;

		/// <summary>
		/// Fill's resource branch copies this list after the sort step and then groups and filters
		/// the copy, so this list keeps the sorted order.
		/// </summary>
		[NonSerialized]
		public ArrayList AllItemsSorted = new ArrayList();

		/// <summary>
		/// Tasks of this view after sorting, filtering and auto-filtering.
		/// Each view (and sub-view) keeps its own list, since views may sort and filter the same tasks differently.
		/// </summary>
		public virtual ArrayList AllTasks {
			get {return this.m_allTasksViewsSortFilterAutoFilter; }
			set { this.m_allTasksViewsSortFilterAutoFilter = value; }
		}
		/// <summary>
		/// Backed by m_allTasksViewsFilter, which Fill sets to the filter's result, or to the full
		/// sorted list when highlighting.
		/// </summary>
		public virtual ArrayList AllFiltredTasks {
			get {return this.m_allTasksViewsFilter; }
			set { this.m_allTasksViewsFilter = value; }
		}

		/// <summary>
		/// Backed by m_allResourcesViewsSortAutoFilter; Fill stores the grouped and filtered
		/// resource list here.
		/// </summary>
		public virtual ArrayList AllResources {
			get {return this.m_allResourcesViewsSortAutoFilter; }
			set { this.m_allResourcesViewsSortAutoFilter = value; }
		}
		public virtual ArrayList AllFiltredResource {
			get {return this.m_allResourcesViewsSortFilter; }
			set { this.m_allResourcesViewsSortFilter = value; }
		}

		/// <summary>
		/// All eight working lists are NonSerialized, so deserialization leaves them null, and
		/// MakeSureOfReferences recreates the missing ones.
		/// </summary>
		[NonSerialized]
		private ArrayList m_allTasksViewsSort = new ArrayList();
		[NonSerialized]
		public ArrayList m_allTasksViewsFilter = new ArrayList();
		[NonSerialized]
		public ArrayList m_allTasksViewsSortFilter = new ArrayList();
		[NonSerialized]
		public ArrayList m_allTasksViewsSortFilterAutoFilter = new ArrayList();

		[NonSerialized]
		private ArrayList m_allResourcesViewsSort = new ArrayList();
		[NonSerialized]
		public ArrayList m_allResourcesViewsFilter = new ArrayList();
		[NonSerialized]
		public ArrayList m_allResourcesViewsSortFilter = new ArrayList();
		[NonSerialized]
		public ArrayList m_allResourcesViewsSortAutoFilter = new ArrayList();

		/// <summary>
		/// After deserialization this is 0, and MakeSureOfReferences restores it to 19.
		/// </summary>
		[NonSerialized]
		public int MinRowHeight = 19;

		//
		//need to insured that after cloning, the references of arraylist objects are right after cloning
		public ViewData() {
			this.m_allTasksViewsSort = new ArrayList();
			this.m_allTasksViewsFilter = new ArrayList();
			this.m_allTasksViewsSortFilter = new ArrayList();
			this.m_allTasksViewsSortFilterAutoFilter = new ArrayList();
			this.m_allResourcesViewsSort = new ArrayList();
			this.m_allResourcesViewsFilter = new ArrayList();
			this.m_allResourcesViewsSortFilter = new ArrayList();
			this.m_allResourcesViewsSortAutoFilter = new ArrayList();

			HighlightFilter	= false;
			Top				= -2;
			Bottom			= -2;
			Layout			= ViewData.LayoutType.SingleView;
			Split			= 256;
			Header_RTF_Left	= "";
			Header_RTF_Center	= "";
			Header_RTF_Right	= "";
			Footer_RTF_Left		= "";
			Footer_RTF_Center	= "";
			Footer_RTF_Right	= "";
			Legend_RTF_Center	= "";
			Legend_RTF_Left		= "";
			Legend_RTF_Right	= "";
			Sort_Criteria_1		= 65535;
			Sort_Criteria_1_Ascending = true;
			Sort_Criteria_2		= 65535;
			Sort_Criteria_2_Ascending = true;
			Sort_Criteria_3		= 65535;
			Sort_Criteria_3_Ascending = true;

			TextTop = new int[4];
			TextTop.Initialize();
			TextBottom = new int[4];
			TextBottom.Initialize();
			BarRows=1;

			this.Sort = new Sort();
			MinRowHeight = 19;
			IsTaskUpdate = false;
		}

		/// <summary>
		/// Must run before Fill. The combination check comes first because the table, filter and
		/// group lookups below all depend on ItemsType. The view stays bound to mFile afterwards.
		/// </summary>
		public void SetRel(MPPFile mFile) {
			_mFile = mFile;

			// For example, a top view of RESOURCE type makes this a resource view, and a missing
			// bottom view name falls back to the top view's name.
			if(this.Layout==ViewData.LayoutType.CombinationView) {
				if(mFile.Views.ContainsKey(this.ViewTop)) {
					this.ItemsType = mFile.Views[this.ViewTop].ItemsType;
					if(!mFile.Views.ContainsKey(this.ViewBottom))
						this.ViewBottom = this.ViewTop;
				}
				else {
					this.Deleted = true;
					return;
				}
			}

			bool tasktype = this.ItemsType == ClassType.TASK;

			//set parent item hashtable
			if(tasktype) {
				foreach(Task t in mFile.AllTasks) {
					if(t.ParentItem.Count == 0) {
						if(t.ParentItem.ContainsKey(""))
							t.ParentItem[""] = t.ParentTask;
						else
							t.ParentItem.Add("", t.ParentTask);
					}
					if(t.ParentItem.ContainsKey(this.Name))
						t.ParentItem[this.Name]=t.ParentTask;
					else
						t.ParentItem.Add(this.Name, t.ParentTask);
				}
			}
			else {
				foreach(Resource r in mFile.AllResources) {
					if(r.ParentItem.Count == 0) {
						if(r.ParentItem.ContainsKey(""))
							r.ParentItem[""]=null;
						else
							r.ParentItem.Add("", null);
					}
					if(r.ParentItem.ContainsKey(this.Name))
						r.ParentItem[this.Name]=null;
					else
						r.ParentItem.Add(this.Name, null);
				}
			}

			// An empty or null table name takes the localized entry-table name from the file's
			// dictionary.
			if(this.TableName==null || this.TableName == string.Empty)
				this.TableName = mFile.Lang.HPVDictionary["kTable_Entry"].ToString();
			// The first table with the same name whose ResourceFlag is the opposite of tasktype is
			// used, so a task view only takes a table with ResourceFlag false. With no match,
			// Table keeps its previous value.
			foreach(Table t in mFile.Tables) {
				if(t.Name == this.TableName && t.ResourceFlag != tasktype) {
					this.Table = t;
					break;
				}
			}

			// Team planner views always replace the table with one built here. Column 2 is dropped
			// when unscheduled work is hidden and more than two columns exist.
			if(this.ScreenType == ScreenTypes.TEAM_PLANNER) {
				Table t = new Table("Team Planner", true, mFile.Lang);
				if(this.TPLayout.HideUnscheduled && t.Columns.Count > 2)
					t.Columns.RemoveAt(2);
				this.TableName = "Team Planner";
				this.Table = t;;
				// A Textlines value of 0 is treated as unset. The defaults are 2 text lines and
				// bar-height index 1, so MinRowHeight becomes 42 through the getter.
				if(this.TPLayout.Textlines == 0) {
					this.TPLayout.Textlines = 2;
					this.TPLayout.BarHeightTeamPlanner = 1;
					MinRowHeight = this.TPLayout.BarHeightTeamPlanner;
					this.TPLayout.Rollup = 0;
				}
			}

			// Recomputed on every call. For example, a task view with all three criteria at 65535
			// ends with Sort_Criteria_1 = 23, ascending.
			this.Alternate_Criteria = (tasktype ? 23 : 0);
			this.Alternate_Criteria_Ascending=true;

			if(this.Sort_Criteria_1 == 65535 && this.Sort_Criteria_2 == 65535 && this.Sort_Criteria_3 == 65535) {
				Sort_Criteria_1 = this.Alternate_Criteria;
				this.Sort_Criteria_1_Ascending = this.Alternate_Criteria_Ascending;
			}
			if(this.Timescale==null)
				this.Timescale = new Timescale();
			// Week start and fiscal year are copied from the project header on every call,
			// overriding any saved timescale values.
			this.Timescale.WeekStart = mFile.ProjectHeader.WeekStartDay;
			this.Timescale.YearStart = mFile.ProjectHeader.FiscalYear;

			// The first filter matching both item type and name wins.
			foreach(Filter f in mFile.Filters) {
				if(f.Type == this.ItemsType && f.Name == this.FilterName) {
					this.Filter = f;
					break;
				}
			}
			// If no matching filter was found, fall back to the empty filter of this item type
			if(this.Filter == null) {
				foreach(Filter f in mFile.Filters) {
					if(f.Type == this.ItemsType && f.Rows.Count==0) {
						this.Filter = f;
						// FilterName is rewritten so the saved name matches the fallback filter
						// that is actually used.
						this.FilterName = this.Filter.Name;
						break;
					}
				}
			}

			// Adds one ColumnAutoFilter per column field type not yet present, so repeated calls
			// keep the existing column filters. Any exception, including from a null Table, ends
			// this step and leaves the auto filter as far as it got.
			try {
				if(this.AutoFilter==null) {
					this.AutoFilter = new AutoFilter(mFile);
				}
				this.AutoFilter.ShowSummaryRows=mFile.ProjectHeader.ShowSummaryTasks;
				foreach(Column c in this.Table.Columns) {
					if(!this.AutoFilter.Columns.ContainsKey(c.FieldType)) {
						ColumnAutoFilter caf = new ColumnAutoFilter(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.All, c.FieldType, this.ItemsType, this.ScreenType);
						this.AutoFilter.AddColumn(c.FieldType, caf);
					}
				}
			}
			catch {}		

			// Sort is NonSerialized, so it is null after deserialization; the replacement keeps
			// the outline structure, unlike the one the constructor creates.
			if(this.Sort == null) {
				this.Sort = new Sort();
				this.Sort.KeepOutlineStructure = true;
			}
			this.Resort = true;

			// Same lookup as for filters: first match on type and name, then fallback to the group
			// of this type with no rows, which also renames GroupName.
			foreach(Group g in mFile.Groups) {
				if(g.Type == this.ItemsType && g.Name == this.GroupName) {
					this.Group = g;
					break;
				}
			}
			if(this.Group == null) {
				foreach (Group g in mFile.Groups) {
					if (g.Type == this.ItemsType && g.Rows.Count == 0) {
						this.Group = g;
						this.GroupName = this.Group.Name;
						break;
					}
				}
			}
			this.Regroup = true;
		}

		/// <summary>
		/// Clone calls this, and it is needed after deserialization because neither field
		/// initializers nor the constructor run then.
		/// </summary>
		public void MakeSureOfReferences() {
			if(this.m_allTasksViewsSort == null) this.m_allTasksViewsSort = new ArrayList();
			if(this.m_allTasksViewsFilter == null) this.m_allTasksViewsFilter = new ArrayList();
			if(this.m_allTasksViewsSortFilter == null) this.m_allTasksViewsSortFilter = new ArrayList();
			if(this.m_allTasksViewsSortFilterAutoFilter == null) this.m_allTasksViewsSortFilterAutoFilter = new ArrayList();
			if(this.m_allResourcesViewsSort == null) this.m_allResourcesViewsSort = new ArrayList();
			if(this.m_allResourcesViewsFilter == null) this.m_allResourcesViewsFilter = new ArrayList();
			if(this.m_allResourcesViewsSortFilter == null) this.m_allResourcesViewsSortFilter = new ArrayList();
			if(this.MinRowHeight==0) this.MinRowHeight = 19;
		}
		
		public bool HasNoGroup { get { return this.Group == null || this.Group.IsNoGroup; } }

		/// <summary>
		/// The style of the text in the bars of a calendar view: the view's first text style.
		/// </summary>
		public TextStyle BarText { get { return (this.TextStyles != null && this.TextStyles.Length > 0 && this.TextStyles[0] != null) ? this.TextStyles[0] : new TextStyle(); } }

		/// <summary>
		/// A view whose table is built by the program rather than chosen by name (the team
		/// planner), so it never refers to a deleted table.
		/// </summary>
		public bool IsFixedView { get { return this.ScreenType == ScreenTypes.TEAM_PLANNER; } }

		/// <summary>
		/// A node in the item tree; FillAllItems links Parent and SubItems by UniqueID.
		/// </summary>
		public class ItemObject {
			public ItemsTypes Type;
			public int UID;
			public Object Item;
			public ItemObject Parent;
			public ArrayList SubItems = new ArrayList();
		}

		/// <summary>
		/// AllItems must already hold a list, because it is cleared here, not created. io_table
		/// maps UniqueID to node, and a repeated UniqueID makes Hashtable.Add throw.
		/// </summary>
		public void FillAllItems() {
			ItemObject io;
			Hashtable io_table = new Hashtable();

			this.AllItems.Clear();

			switch(this.ScreenType) {
				case ScreenTypes.GANTT_CHART:
				case ScreenTypes.TASK_SHEET:
				case ScreenTypes.CALENDAR:
					foreach(Task t in this.mFile.AllTasks) {
						// The task with UniqueID 0 is included only when the project header shows
						// the project summary task.
						if(t.UniqueID != 0 || this.mFile.ProjectHeader.ShowProjectSummaryTask) {
							io = new ItemObject();
							io.Item = t;
							io.UID = t.UniqueID;
							io.Type = ItemsTypes.TASK;
							this.AllItems.Add(io);
							io_table.Add(io.UID, io);
						}
					}
					// A second pass links parents once every node exists. A task whose parent UID
					// has no node stays a root; for example, with the summary hidden, a task under
					// UID 0 gets Parent null.
					foreach(ItemObject si_io in this.AllItems) {
						int p_uid = ((Task)si_io.Item).ParentTask.UniqueID;
						if(io_table.Contains(p_uid)) {
							si_io.Parent = (ItemObject)io_table[p_uid];
							si_io.Parent.SubItems.Add(si_io);
						}
					}
					break;
				// Resource views stay flat: their nodes get no Parent or SubItems.
				case ScreenTypes.RESOURCE_SHEET:
				case ScreenTypes.RESOURCE_GRAPH:
				case ScreenTypes.TEAM_PLANNER:	
					foreach (Resource r in this.mFile.AllResources) {
						io = new ItemObject();
						io.Item = r;
						io.UID = r.UniqueID;
						io.Type = ItemsTypes.RESOURCE;
						this.AllItems.Add(io);
						io_table.Add(io.UID, io);
					}
					break;
				// Resource usage nodes are not added to io_table, which no later step reads in
				// this case.
				case ScreenTypes.RESOURCE_USAGE:
					foreach(Resource r in this.mFile.AllResources) {
						io = new ItemObject();
						io.Item = r;
						io.UID = r.UniqueID;
						io.Type = ItemsTypes.RESOURCE;
						this.AllItems.Add(io);
					}
					break;
				case ScreenTypes.TASK_USAGE:
					foreach(Task t in this.mFile.AllTasks) {
						if(t.UniqueID != 0 || this.mFile.ProjectHeader.ShowProjectSummaryTask) {
							io = new ItemObject();
							io.Item = t;
							io.UID = t.UniqueID;
							io.Type = ItemsTypes.TASK;
							this.AllItems.Add(io);
							io_table.Add(io.UID, io);
						}
					}
					foreach(ItemObject si_io in this.AllItems) {
						int p_uid = ((Task)si_io.Item).ParentTask.UniqueID;
						if(io_table.Contains(p_uid)) {
							si_io.Parent = (ItemObject)io_table[p_uid];
							si_io.Parent.SubItems.Add(si_io);
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Works on Items in place and reuses the Filter and Sort objects chosen by SetRel.
		/// Grouping is not applied here, yet Regroup is cleared too.
		/// </summary>
		public void FillItems() {
			if(this.Refilter) 
				this.Items = this.Filter.FilterList(this.Items, this.Highlight, this.Name);

			if(this.Resort)
				this.Items = this.Sort.SortList(this.Items);

			this.Regroup=false;
			this.Refilter=false;
			this.Resort=false;
		}

		public virtual void Fill() {
			this.Fill(this.mFile, this.Name);
		}

		/// <summary>
		/// The mFile argument is required even when the view already has a file, and it only
		/// replaces this.mFile when none is set.
		/// </summary>
		public virtual void Fill(MPPFile mFile, string ViewName) {
			if(mFile == null) throw new Exception("ViewData.Fill: mFile is null");
			if(this.mFile == null) this.mFile = mFile;
			if(this.mFile == null) throw new Exception("ViewData.Fill: this.mFile is null");

			if(this.HighlightFilter)
				this.Highlight = this.HighlightFilter;

			if(this.ItemsType==ClassType.TASK)
			{
				// The file's list is copied so removing the summary task does not change
				// mFile.AllTasks.
				ArrayList alltasks = (ArrayList)mFile.AllTasks.Clone();
				if(!mFile.ProjectHeader.ShowProjectSummaryTask && mFile.TasksUniqueIDs.Contains(0))
				{
					object objfound = mFile.TasksUniqueIDs[0];
					Task t = (Task)objfound;
					alltasks.Remove(t);
				}

				this.AllTasks = alltasks;
				// SortFunctions works on this view, so the sorted task list is read back from
				// AllTasks after the call.
				Velvario.ZENBETRO.util.SortFunctions sf = new Velvario.ZENBETRO.util.SortFunctions(this.ItemsType, mFile);
				sf.Sort(this);
				alltasks = this.AllTasks;

				//fill in AllTask
				if(this.Highlight) {
					ArrayList yellows = this.Filter.FilterList(alltasks, this.Highlight, this.Name);
					this.m_allTasksViewsFilter = alltasks;
					this.AllItems = alltasks;

					foreach(Task t in yellows)
						t.Highlighted.Add(this.Name);
				}
				else {
					this.m_allTasksViewsFilter = this.Filter.FilterList(alltasks, this.Highlight, this.Name);
					this.AllItems = alltasks;
					foreach(Task t in this.m_allTasksViewsFilter)
						t.Highlighted.Remove(this.Name);
				}

				// Grouping runs on the filtered list, so for tasks the order is sort, then filter,
				// then group.
				this.m_allTasksViewsSortFilter = this.Group.GroupList(this.m_allTasksViewsFilter, mFile, this.Name);
			}
			else 
			{
				// For resources the order differs: sort, then group, then filter.
				Velvario.ZENBETRO.util.SortFunctions sf = new Velvario.ZENBETRO.util.SortFunctions(this.ItemsType, mFile);

				sf.Sort(this);

				ArrayList alltask = (ArrayList)this.AllItemsSorted.Clone();
				alltask = this.Group.GroupList(alltask, mFile, this.Name);

				if(this.Highlight) {
					ArrayList yellows = this.Filter.FilterList(alltask, this.Highlight, this.Name);
					this.AllResources = alltask;
					foreach(Resource r in yellows)
						r.Highlighted.Add(this.Name);
				}
				else 
				{
					this.AllResources = this.Filter.FilterList(alltask, this.Highlight, this.Name);
					// Entries of the filtered list that are not Resource objects are skipped when
					// clearing the highlight.
					foreach(object tmp in this.AllResources) {
						if(tmp is Resource) {
							Resource r = (Resource)tmp;
							r.Highlighted.Remove(this.Name);
						}
					}
				}
			}
		}

		public override string ToString() {
			if(this.Name!=string.Empty)
				return this.Name;
			return "";
		}

		//
		// interface <IDisposable>
		//
		public bool IsDisposed() {
			return this.m_allResourcesViewsFilter == null && this.m_allResourcesViewsSortFilter == null && this.m_allResourcesViewsSortAutoFilter == null && this.m_allTasksViewsFilter == null && this.m_allTasksViewsSortFilter == null && this.m_allTasksViewsSortFilterAutoFilter == null;
		}

		/// <summary>
		/// Clear empties the shared list object, not just this reference. When Fill highlighted
		/// tasks, AllItems and m_allTasksViewsFilter are the same list, so AllItems is emptied too.
		/// A second call does nothing because of the null checks.
		/// </summary>
		public void Dispose() {
			if(this.m_allResourcesViewsFilter != null) {
				this.m_allResourcesViewsFilter.Clear();
				this.m_allResourcesViewsFilter = null;
			}
			if(this.m_allResourcesViewsSortFilter != null) {
				this.m_allResourcesViewsSortFilter.Clear();
				this.m_allResourcesViewsSortFilter = null;
			}
			if(this.m_allResourcesViewsSortAutoFilter != null) {
				this.m_allResourcesViewsSortAutoFilter.Clear();
				this.m_allResourcesViewsSortAutoFilter = null;
			}
			if(this.m_allTasksViewsFilter != null) {
				this.m_allTasksViewsFilter.Clear();
				this.m_allTasksViewsFilter = null;
			}
			if(this.m_allTasksViewsSortFilter != null) {
				this.m_allTasksViewsSortFilter.Clear();
				this.m_allTasksViewsSortFilter = null;
			}
			if(this.m_allTasksViewsSortFilterAutoFilter != null) {
				this.m_allTasksViewsSortFilterAutoFilter.Clear();
				this.m_allTasksViewsSortFilterAutoFilter = null;
			}
		}

		//
		// interface <ICloneable>
		//
		public object Clone() {
			ViewData newVd = new ViewData();
			newVd.Layout				= this.Layout;
			newVd.Name					= this.Name;
			newVd.ScreenType			= this.ScreenType;
			newVd.TableName				= this.TableName;
			newVd.GroupName				= this.GroupName;
			newVd.FilterName			= this.FilterName;
			newVd.HighlightFilter		= this.HighlightFilter;
			newVd.ShowInMenu			= this.ShowInMenu;
			newVd.Top					= this.Top;
			newVd.Bottom				= this.Bottom;
			newVd.ViewTop				= this.ViewTop;
			newVd.ViewBottom			= this.ViewBottom;
			newVd.Header_RTF_Left		= this.Header_RTF_Left;
			newVd.Header_RTF_Center		= this.Header_RTF_Center;
			newVd.Header_RTF_Right		= this.Header_RTF_Right;
			newVd.Footer_RTF_Left		= this.Footer_RTF_Left;
			newVd.Footer_RTF_Center		= this.Footer_RTF_Center;
			newVd.Footer_RTF_Right		= this.Footer_RTF_Right;
			newVd.Legend_RTF_Left		= this.Legend_RTF_Left;
			newVd.Legend_RTF_Center		= this.Legend_RTF_Center;
			newVd.Legend_RTF_Right		= this.Legend_RTF_Right;
			newVd.Sort_Criteria_1		= this.Sort_Criteria_1;
			newVd.Sort_Criteria_1_Ascending = this.Sort_Criteria_1_Ascending;
			newVd.Sort_Criteria_2		= this.Sort_Criteria_2;
			newVd.Sort_Criteria_2_Ascending = this.Sort_Criteria_2_Ascending;
			newVd.Sort_Criteria_3		= this.Sort_Criteria_3;
			newVd.Sort_Criteria_3_Ascending = this.Sort_Criteria_3_Ascending;
			newVd.Alternate_Criteria	= this.Alternate_Criteria;
			newVd.Alternate_Criteria_Ascending = this.Alternate_Criteria_Ascending;
			newVd.ID					= this.ID;
			newVd.ItemsType				= this.ItemsType;
			newVd.Split					= this.Split;
			newVd.BarRows				= this.BarRows;

			newVd.Timescale				= (this.Timescale!=null ? (Timescale)this.Timescale.Clone() : null);
			newVd.GLayout				= this.GLayout;
			newVd.TPLayout				= this.TPLayout;
			newVd.GGridlines			= this.GGridlines;
			newVd.TextStyles			= (this.TextStyles!=null ? (TextStyle[])this.TextStyles.Clone() : null);
			newVd.BarStyles				= (this.BarStyles!=null ? (ArrayList)this.BarStyles.Clone() : null);
			newVd.BoxStyles				= (this.BoxStyles!=null ? (ArrayList)this.BoxStyles.Clone() : null);
			newVd.TextTop				= (this.TextTop!=null ? (int[])this.TextTop.Clone() : null);
			newVd.TextBottom			= (this.TextBottom!=null ? (int[])this.TextBottom.Clone() : null);
			newVd.ScreenReconstruct		= true;

			newVd.MakeSureOfReferences();
			return newVd;
		}
	}

	[Serializable]
	public struct GanttLayout {
		private LinkTypeEnum m_LinkType;
		public LinkTypeEnum LinkType { get {return this.m_LinkType;} set {this.m_LinkType = value;} }

		private int m_DateFormatType;
		public int DateFormatType { get {return this.m_DateFormatType;} set {this.m_DateFormatType = value;} }

		/// <summary>
		/// The field stores an index while the getter returns pixels. For example, setting
		/// BarHeight to 3 reads back as 12, and a stored value outside 0 to 6 throws on read.
		/// </summary>
		private int m_BarHeight;
		//BarHeight, b/c it is byte that holds index, we have to add function to return new value. It is done for forward and backward compatability,
		//so we wont break if we decide to add more heights
		public int BarHeight { get {return ViewData.BarHeightList[this.m_BarHeight];} set {this.m_BarHeight = value;} }

		private bool m_AllwaysRollup;
		public bool AllwaysRollup { get {return this.m_AllwaysRollup;} set {this.m_AllwaysRollup = value;} }
		private bool m_HideRollup;
		public bool HideRollup { get {return this.m_HideRollup;} set {this.m_HideRollup = value;} }
		private bool m_RoundBars;
		public bool RoundBars { get {return this.m_RoundBars;} set {this.m_RoundBars = value;} }
		private bool m_ShowSplit;
		public bool ShowSplit { get {return this.m_ShowSplit;} set {this.m_ShowSplit = value;} }
		private bool m_ShowDrawings;
		public bool ShowDrawings { get {return this.m_ShowDrawings;} set {this.m_ShowDrawings = value;} }


	}

	[Serializable]
	public struct TPLayout {
		/// <summary>
		/// As in GanttLayout, the setter takes an index into BarHeightListTeamPlanner, and valid
		/// indexes run from 0 to 9.
		/// </summary>
		private int m_BarHeight;
		//BarHeight, b/c it is byte that holds index, we have to add function to return new value. It is done for forward and backward compatability,
		//so we wont break if we decide to add more heights
		public int BarHeightTeamPlanner { get {return ViewData.BarHeightListTeamPlanner[this.m_BarHeight];} set {this.m_BarHeight = value;} }

		/// <summary>
		/// SetRel treats 0 as unset and replaces it, together with the bar height and rollup.
		/// </summary>
		private int m_Textlines;
		public int Textlines { get {return this.m_Textlines;} set {this.m_Textlines = value;} }

		private int m_Rollup;
		public int Rollup { get {return this.m_Rollup;} set {this.m_Rollup = value;} }
		
		private bool m_HideUnscheduled;
		public bool HideUnscheduled { get {return this.m_HideUnscheduled;} set {this.m_HideUnscheduled = value;} }

		private bool m_HideUnassigned;
		public bool HideUnassigned { get {return this.m_HideUnassigned;} set {this.m_HideUnassigned = value;} }
	}

	[Serializable]
	public struct GridlinesDetails {
		private int _Type;
		private int _Color;
		private int _SInterval;
		private int _SType;
		private int _SColor;

		/// <summary>
		/// Stores the five values as given, without range checks.
		/// </summary>
		public GridlinesDetails(int m_Type, int m_Color, int m_SInterval, int m_SType, int m_SColor) {
			this._Type = m_Type;
			this._Color = m_Color;
			this._SInterval = m_SInterval;
			this._SType = m_SType;
			this._SColor = m_SColor;
		}

		public int Type {
			get{ return this._Type; }
			set{ this._Type = value; }
		}
		public int Color {
			get{ return this._Color; }
			set{ this._Color = value; }
		}
		public int SInterval {
			get{ return this._SInterval; }
			set{ this._SInterval = value; }
		}
		public int SType {
			get{ return this._SType; }
			set{ this._SType = value; }
		}
		public int SColor {
			get{ return this._SColor; }
			set{ this._SColor = value; }
		}
	}

	/// <summary>
	/// Reads from the stream's current position. A 16-byte header comes first; if its byte 3 is
	/// nonzero, every header, entry and data byte is XORed with that byte. The block count is read
	/// from header offset 12, and each block is a 12-byte entry followed by its data.
	/// </summary>
	sealed class Props9 : Props {
		internal Props9(Stream mInputStream) {
			try {
				int reasKey = 0;

				byte[] itembytes=new byte[12];
				byte[] header=new byte[16];

				mInputStream.Read(header, 0, header.Length);
					// A zero byte 3 leaves all bytes as read.
					if(header[3] != 0){
						reasKey = header[3];
					}

				if(reasKey != 0) {
					for (int i = 0; i < header.Length; i++) {
						header[i] = (byte) (header[i] ^ reasKey);
					}
				}

				int offset = header.Length;
				int blocks = MPPUtility.getShort(header, 12);
			
				for (int i = 0; i < blocks; i++) {
					mInputStream.Read(itembytes, 0, itembytes.Length);
					if(reasKey != 0) {
						for (int j = 0; j < itembytes.Length; j++) {
							itembytes[j] = (byte) (itembytes[j] ^ reasKey);
						}
					}

					// Each entry holds three ints, read at offsets 0, 4 and 8: data size, block
					// type, then a block offset.
					int block_size = MPPUtility.getInt(itembytes, 0);
					int block_type = MPPUtility.getInt(itembytes, 4);
					int block_offs = MPPUtility.getInt(itembytes, 8);

					offset += 12 + block_size;

					// Data is read only when the size is positive and below the stream length.
					// Only the first block of each type is stored, and later duplicates are
					// dropped.
					if(block_size>0 && block_size<mInputStream.Length) {
						byte[] prop_data=new byte[block_size];
						try{
							mInputStream.Read(prop_data, 0, prop_data.Length);

							if(reasKey != 0) {
								for (int j = 0; j < prop_data.Length; j++) {
									prop_data[j] = (byte) (prop_data[j] ^ reasKey);
								}
							}
						}catch{}

						if(!m_map.ContainsKey(block_type))
							m_map.Add(block_type, prop_data);
					}

					// A block with an odd size is followed by one padding byte, which is skipped
					// so the next entry starts in the right place.
					if((block_size%2) != 0) {
						mInputStream.Seek(1, System.IO.SeekOrigin.Current);
						offset++;
					}
				}

			} catch {
			}
		}

		/// <summary>
		/// Writes one line per stored block, giving its type and a hex dump of its data, in the
		/// map's key order.
		/// </summary>
		public override String ToString() {
			System.IO.StringWriter buffer = new System.IO.StringWriter();

			buffer.WriteLine("BEGIN Props");
			System.Collections.IEnumerator enumerator = m_map.Keys.GetEnumerator();
			while(enumerator.MoveNext()) {
				int i = (int)enumerator.Current;
				buffer.WriteLine("   Key: " + i + " Value: " + MPPUtility.hexdump((byte[])m_map[i], true));
			}
			buffer.WriteLine("END Props");
			buffer.WriteLine();

			buffer.Close();
			return buffer.ToString();
		}
	}
}
