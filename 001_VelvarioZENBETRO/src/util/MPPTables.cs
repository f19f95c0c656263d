/*
 * Defines the column layouts for tabular views of project tasks, resources, assignments and task
 * relations. Each Detail pairs a property key with a header label and a display width; it is built
 * from parallel key and label arrays, where the same index picks both. Details holds an ordered
 * list of these columns under a table name and is filled by key through static factory methods.
 * MPPTables keeps shared static arrays of these prebuilt tables, finds task or resource tables by
 * name, and hands out deep copies of the detail tables, so callers can change a copy without
 * touching the shared set.
 */
using System;
using System.Collections;

namespace Velvario.ZENBETRO.util{

/// <summary>
/// One column of a table: Key names the property whose value fills the column, Name is the header
/// text, Prefix and Suffix are text around the value, and Width is its size in the layout.
/// </summary>
internal class Detail: System.ICloneable{
    internal string Key;
    internal string Name;    
    internal  string Prefix, Suffix;
    
	/// <summary>
	/// Header labels for task columns; entry i matches entry i of Task_Field_Keys, so both arrays
	/// must keep the same length and order.
	/// </summary>
	internal static string[] Task_Field_Names = new string[] {
			"Actual Cost",
			"Baseline Cost",
			"Baseline Duration",
			"Baseline Start",
			"Baseline Finish",
			"Baseline Work",
			"BCWP",
			"BCWS",
			"Cost",
			"Cost Variance",
			"CV",
			"Deadline",
			"Duration",
			"Finish",
			"Finish Variance",
			"Fixed Cost",
			"Fixed Cost Accrual",
			"ID",
			"Name",
			"Notes",
			"Percent Complete",
			"Predecessors",
			"Remaining Cost",
			"Resource Names",
			"Start",
			"Start Variance",
			"Successors",
			"SV",
			"Unique ID",
			"Work"
	};
	
	/// <summary>
	/// Keys for task columns, read by index alongside Task_Field_Names; a key need not match its
	/// label, as "PercentageCompleteValue" pairs with "Percent Complete".
	/// </summary>
	internal static string[] Task_Field_Keys = new string[] {
			"ActualCost",
			"BaselineCost",
			"BaselineDuration",
			"BaselineStart",
			"BaselineFinish",
			"BaselineWork",
			"BCWP",
			"BCWS",
			"Cost",
			"CostVariance",
			"CV",
			"Deadline",
			"Duration",
			"Finish",
			"FinishVariance",
			"FixedCost",
			"FixedCostAccrual",
			"ID",
			"Name",
			"Notes",
			"PercentageCompleteValue",
			"Predecessors",
			"RemainingCost",
			"ResourceNames",
			"Start",
			"StartVariance",
			"Successors",
			"SV",
			"UniqueID",
			"Work"
	};
	
	/// <summary>
	/// Header labels for resource columns, paired by index with Resource_Field_Keys.
	/// </summary>
	internal static string[] Resource_Field_Names = new string[] {
			"Accrue At",
			"Actual Cost",
			"Base Calendar",
			"Baseline Cost",
			"Code",
			"Cost",
			"Cost Per Use",
			"Cost Variance",
			"Group",
			"ID",
			"Initials",
			"Material Label",
			"Max Units",
			"Name",
			"Overtime Rate",
			"Remaining Cost",
			"Standard Rate",
			"Type",
			"Unique ID",
			"Resource Work"	
	};
	
	/// <summary>
	/// Resource keys matched to Resource_Field_Names by position; "TypeString" pairs with the
	/// "Type" label and "Work" with "Resource Work".
	/// </summary>
	internal static string[] Resource_Field_Keys = new string[] {
			"AccrueAt",
			"ActualCost",
			"BaseCalendar",
			"BaselineCost",
			"Code",
			"Cost",
			"CostPerUse",
			"CostVariance",
			"Group",
			"ID",
			"Initials",
			"MaterialLabel",
			"MaxUnits",
			"Name",
			"OvertimeRate",
			"RemainingCost",
			"StandardRate",
			"TypeString",
			"UniqueID",
			"Work"	
	};
	
	/// <summary>
	/// Assignment header labels, paired by index with Assignment_Field_Keys.
	/// </summary>
	internal static string[] Assignment_Field_Names = new string[] {
			"Act Cost",
			"Act Work",
			"Cost",
			"Delay",
			"Finish",
			"Ovt Work",
			"Resource Name",
			"Start",
			"Task Name",
			"Units",
			"Work"
	};
	
	/// <summary>
	/// Assignment keys, searched by IndexForAssignmentField and read at the same index as
	/// Assignment_Field_Names.
	/// </summary>
	internal static string[] Assignment_Field_Keys = new string[] {
			"ActualCost",
			"ActualWork",
			"Cost",
			"Delay",
			"Finish",
			"OvertimeWork",
			"ResourceName",
			"Start",
			"TaskName",
			"Units",
			"Work"
	};
	
	/// <summary>
	/// Labels for relation columns; the Predecessors and Successors tables overwrite the "Task
	/// Name" label after adding it.
	/// </summary>
	internal static string[] Relation_Field_Names = new string[] {
			"ID",
			"Task Name",
			"Type",
			"Lag"
	};
	
	/// <summary>
	/// Relation keys; the "Duration" key fills the column labelled "Lag".
	/// </summary>
	internal static string[] Relation_Field_Keys = new string[] {
			"TaskIDValue",
			"TaskName",
			"TypeString",
			"Duration"
	};
	
	
	

	/// <summary>
	/// Default column width, used when no rule in the two-argument constructor matches the label.
	/// </summary>
	internal int Width = 100;
	/// <summary>
	/// Chains to the parameterless constructor, which sets Width to 100, then picks a width from
	/// the label. The checks run in order and a later match overwrites an earlier one, so "Resource
	/// Name" gets 200, "ID" and "Units" 50, "Start" and "Finish" 120, "Duration" and "Work" 75, and
	/// "Fixed Cost Accrual" 150. Only "Name" is a substring test: "Unique ID" and "Resource Work"
	/// keep 100. A null Name throws at the first check.
	/// </summary>
	internal Detail(string Key,string Name): this(){
	    this.Key=Key;
	    this.Name=Name;
	    if(Name.IndexOf("Name")!=-1)Width=200;
	    if(Name.Equals("ID")||Name.Equals("Units"))Width=50;
	    if(Name.Equals("Start")||Name.Equals("Finish"))Width=120;
	    if(Name.Equals("Duration")||Name.Equals("Work"))Width=75;
	    if(Name.Equals("Fixed Cost Accrual"))Width=150;
	}

	internal Detail() {
		Width = 100;
	}
	
	/// <summary>
	/// Builds one Detail for every task field, in array order. It loops over the key array's length
	/// and reads the label array at the same index, which is why the two arrays must have equal
	/// length.
	/// </summary>
	internal static ArrayList DetailsForTasks(){
		ArrayList details = new ArrayList();
		for(int i=0;i<Task_Field_Keys.Length;i++){
				details.Add(new Detail(Task_Field_Keys[i],Task_Field_Names[i]));	
		}
		return details;
	}
	/// <summary>
	/// Resource counterpart of DetailsForTasks: one Detail per resource key, in array order.
	/// </summary>
	internal static ArrayList DetailsForResources(){
		ArrayList details = new ArrayList();
		for(int i=0;i<Resource_Field_Keys.Length;i++){
				details.Add(new Detail(Resource_Field_Keys[i],Resource_Field_Names[i]));	
		}
		return details;
	}
	/// <summary>
	/// Assignment counterpart of DetailsForTasks: one Detail per assignment key, in array order.
	/// </summary>
	internal static ArrayList DetailsForAssignments(){
		ArrayList details = new ArrayList();
		for(int i=0;i<Assignment_Field_Keys.Length;i++){
				details.Add(new Detail(Assignment_Field_Keys[i],Assignment_Field_Names[i]));	
		}
		return details;
	}
	
	
	/// <summary>
	/// Appends the task column at index i; an index outside the arrays throws from the array
	/// access.
	/// </summary>
	internal static void AddTaskDetail(ArrayList details,int i){
		details.Add(new Detail(Task_Field_Keys[i],Task_Field_Names[i]));
	}
	/// <summary>
	/// Looks up the key's index, then appends that column; an unknown key throws from
	/// IndexForTaskField before anything is added.
	/// </summary>
	internal static void AddTaskDetail(ArrayList details,string detailkey){
		AddTaskDetail(details,IndexForTaskField(detailkey));
	}
	/// <summary>
	/// Appends the resource column at index i of the paired resource arrays.
	/// </summary>
	internal static void AddResourceDetail(ArrayList details,int i){
		details.Add(new Detail(Resource_Field_Keys[i],Resource_Field_Names[i]));
	}
	/// <summary>
	/// Finds the resource key's index and appends that column; unknown keys throw, leaving the list
	/// unchanged.
	/// </summary>
	internal static void AddResourceDetail(ArrayList details,string detailkey){
		AddResourceDetail(details, IndexForResourceField(detailkey));
	}
	/// <summary>
	/// Appends the assignment column at index i of the paired assignment arrays.
	/// </summary>
	internal static void AddAssignmentDetail(ArrayList details,int i){
		details.Add(new Detail(Assignment_Field_Keys[i],Assignment_Field_Names[i]));
	}
	/// <summary>
	/// Resolves an assignment key to its index and appends that column; throws on an unknown key.
	/// </summary>
	internal static void AddAssignmentDetail(ArrayList details,string detailkey){
		AddAssignmentDetail(details,IndexForAssignmentField(detailkey));
	}
	
	/// <summary>
	/// Appends the relation column at index i of the paired relation arrays.
	/// </summary>
	internal static void AddRelationDetail(ArrayList details,int i){
		details.Add(new Detail(Relation_Field_Keys[i],Relation_Field_Names[i]));
	}
	/// <summary>
	/// Resolves a relation key to its index and appends that column; throws on an unknown key.
	/// </summary>
	internal static void AddRelationDetail(ArrayList details,string detailkey){
		AddRelationDetail(details,IndexForRelationField(detailkey));
	}
	

	/* from a field, give the index of the relative column */
	internal static int IndexForTaskField(string field){
		// Linear search with ordinal, case-sensitive equality, so "id" will not match "ID". The
		// first match wins.
		for(int i=0;i<Task_Field_Keys.Length;i++){
			if(Task_Field_Keys[i]==field)return i;
		}
		throw new Exception("Detail.IndexForTaskField: unknown field's key "+field);
	}
	/* from a field, give the index of the relative column */
	internal static int IndexForResourceField(string field){
		// Same search over the resource keys; throws a general Exception that names the missing
		// key.
		for(int i=0;i<Resource_Field_Keys.Length;i++){
			if(Resource_Field_Keys[i]==field)return i;
		}
		throw new Exception("Detail.IndexForResourceField: unknown field's key "+field);
	}
	/* from a field, give the index of the relative column */
	internal static int IndexForAssignmentField(string field){
		// Same search over the assignment keys.
		for(int i=0;i<Assignment_Field_Keys.Length;i++){
			if(Assignment_Field_Keys[i]==field)return i;
		}
		throw new Exception("Detail.IndexForAssignmentField: unknown field's key "+field);
	}
	
	/* from a field, give the index of the relative column */
	internal static int IndexForRelationField(string field){
		// Same search over the relation keys.
		for(int i=0;i<Relation_Field_Keys.Length;i++){
			if(Relation_Field_Keys[i]==field)return i;
		}
		throw new Exception("Detail.IndexForRelationField: unknown field's key "+field);
	}

	/// <summary>
	/// Returns a new Detail with all five fields copied. It starts from the parameterless
	/// constructor so the width rules do not run again, and the copied Width is kept even if it
	/// differs from what the label would give.
	/// </summary>
	public object Clone() {
		Detail d = new Detail();
		d.Key = Key;
		d.Name = Name;
		d.Prefix = Prefix;
		d.Suffix = Suffix;
		d.Width = Width;
		return d;
	}
}	
	
	
	
//////////////////////////////////////////////////
//
//  assembles Detail objects in DetailsArray for display
//
//////////////////////////////////////////////////
	internal class Details: System.ICloneable, System.Collections.IEnumerable{
	
	/// <summary>
	/// Creates an empty table; columns are added afterwards through the Add methods.
	/// </summary>
	internal Details(){
	}
	
	/// <summary>
	/// Copied by Clone and otherwise only stored here.
	/// </summary>
	internal bool Enabled;
	
	/// <summary>
	/// Removes every column but keeps Name, Enabled and the drawing state.
	/// </summary>
	internal void Clear(){
		DetailsArray.Clear();
	}
        internal int Count{get{return DetailsArray.Count;}}
	/// <summary>
	/// Ordered Detail list; the table's column order is the order of the Add calls.
	/// </summary>
	internal ArrayList DetailsArray = new ArrayList();



	internal void AddTaskDetail(string key){
		Detail.AddTaskDetail(DetailsArray,key);
	}
	internal void AddResourceDetail(string key){
		Detail.AddResourceDetail(DetailsArray,key);
	}
	internal void AddAssignmentDetail(string key){
		Detail.AddAssignmentDetail(DetailsArray,key);
	}
	internal void AddRelationDetail(string key){
		Detail.AddRelationDetail(DetailsArray,key);
	}
	
	/// <summary>
	/// Placeholder name; each factory overwrites it, and the lookups in MPPTables compare against
	/// it.
	/// </summary>
	internal string Name="Change the name";

	/// <summary>
	/// Drawing progress state; Clone does not copy it, so a copy starts at row 0 with DrawnEntirely
	/// false.
	/// </summary>
	internal int CurrentRowToBeDrawn;
	internal bool DrawnEntirely;

	/// <summary>
	/// Returns the most recently added column, or null when the table is empty, so callers that
	/// dereference it right after an Add rely on that Add having succeeded.
	/// </summary>
	internal Detail LastDetail(){
	    if (DetailsArray.Count==0)return null;
	    return (Detail) DetailsArray[DetailsArray.Count-1];
	}


	/// <summary>
	/// Task columns showing baseline values, led by ID and Name.
	/// </summary>
	internal static Details Create_Tasks_Table_Baseline(){
		Details table = new Details();
		table.Name="Baseline";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		table.AddTaskDetail("BaselineDuration");//duration
		table.AddTaskDetail("BaselineStart");//start
		table.AddTaskDetail("BaselineFinish");//finish
		table.AddTaskDetail("BaselineWork");//work
		table.AddTaskDetail("BaselineCost");//cost
		return table;
	}
	
	/// <summary>
	/// Task cost columns: fixed cost and accrual, then baseline, variance, actual and remaining
	/// cost.
	/// </summary>
	internal static Details Create_Tasks_Table_Cost(){
		Details table = new Details();
		table.Name="Cost";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		table.AddTaskDetail("FixedCost");//fixed cost
		table.AddTaskDetail("FixedCostAccrual");//fixed cost accrual
		table.AddTaskDetail("BaselineCost");//baseline
		table.AddTaskDetail("CostVariance");//variance
		table.AddTaskDetail("ActualCost");//actual
		table.AddTaskDetail("RemainingCost");//remaining
		return table;
	}
	
	/// <summary>
	/// Contains only the ID and Name columns.
	/// </summary>
	internal static Details Create_Tasks_Table_EarnedValue(){
		Details table = new Details();
		table.Name="Earned Value";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		return table;
	}
	
	/// <summary>
	/// Task entry columns; the Suffix line right after the percent column reaches the last list
	/// entry directly, so it must stay immediately after that Add.
	/// </summary>
	internal static Details Create_Tasks_Table_Entry(){
		Details table = new Details();
		table.Name="Entry";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		table.AddTaskDetail("PercentageCompleteValue");//% complete
		((Detail)table.DetailsArray[table.DetailsArray.Count-1]).Suffix=" %";
		table.AddTaskDetail("Predecessors");//predecessors
		table.AddTaskDetail("Duration");//duration
		table.AddTaskDetail("Start");//start
		table.AddTaskDetail("Finish");//finish
		table.AddTaskDetail("ResourceNames");//resource names
		return table;
	}
	
	/// <summary>
	/// Task summary columns; the percent column again takes a " %" suffix from the line that
	/// follows its Add.
	/// </summary>
	internal static Details Create_Tasks_Table_Summary(){
		Details table = new Details();
		table.Name="Summary";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		table.AddTaskDetail("Duration");//duration
		table.AddTaskDetail("Start");//start
		table.AddTaskDetail("Finish");//finish
		table.AddTaskDetail("PercentageCompleteValue");//%complete
		((Detail)table.DetailsArray[table.DetailsArray.Count-1]).Suffix=" %";
		table.AddTaskDetail("Cost");//cost
		table.AddTaskDetail("Work");//work
		return table;
	}
	/// <summary>
	/// Puts current and baseline start and finish side by side, followed by their variances.
	/// </summary>
	internal static Details Create_Tasks_Table_Variance(){
		Details table = new Details();
		table.Name="Variance";
		table.AddTaskDetail("ID");//id
		table.AddTaskDetail("Name");//Name
		table.AddTaskDetail("Start");//start
		table.AddTaskDetail("Finish");//finish
		table.AddTaskDetail("BaselineStart");//baseline start
		table.AddTaskDetail("BaselineFinish");//baseline finish
		table.AddTaskDetail("StartVariance");//start variance
		table.AddTaskDetail("FinishVariance");//finish variance
		return table;
	}
	
	
	/// <summary>
	/// Single-column table holding the task's notes.
	/// </summary>
	internal static Details Create_Tasks_Details_Notes(){
		Details table = new Details();
		table.Name="Notes";
		table.AddTaskDetail("Notes");//Notes
		return table;
	}
	/// <summary>
	/// Relation columns for predecessors; LastDetail renames the "Task Name" header right after it
	/// is added, and the width set from the original label (200) stays.
	/// </summary>
	internal static Details Create_Tasks_Details_Predecessors(){
		Details table = new Details();
		table.Name="Predecessors";
		table.AddRelationDetail("TaskIDValue");//Task id
		table.AddRelationDetail("TaskName");//Predecessor name
	    table.LastDetail().Name="Predecessor Name";
		table.AddRelationDetail("TypeString");//type
		table.AddRelationDetail("Duration");//lag
		return table;
	}
	/// <summary>
	/// Same relation columns as the predecessors table, with the name header renamed to "Successor
	/// Name".
	/// </summary>
	internal static Details Create_Tasks_Details_Successors(){
		Details table = new Details();
		table.Name="Successors";
		table.AddRelationDetail("TaskIDValue");//Successor id
		table.AddRelationDetail("TaskName");//Successor name
	    table.LastDetail().Name="Successor Name";
		table.AddRelationDetail("TypeString");//type
		table.AddRelationDetail("Duration");//lag
		return table;
	}
	
	/// <summary>
	/// Assignment columns for a task's schedule, led by the resource name.
	/// </summary>
	internal static Details Create_Assignment_Details_ForTasks_Schedule(){
		Details table = new Details();
		table.Name="Schedule";
		table.AddAssignmentDetail("ResourceName");//Name
		table.AddAssignmentDetail("Units");//units
		table.AddAssignmentDetail("Delay");//delay
		table.AddAssignmentDetail("Start");//start
		table.AddAssignmentDetail("Finish");//finish
		return table;
	}

	/// <summary>
	/// Assignment cost columns shown under a task.
	/// </summary>
	internal static Details Create_Assignment_Details_ForTasks_Cost(){
		Details table = new Details();
		table.Name="Cost";
		table.AddAssignmentDetail("ResourceName");//Name
		table.AddAssignmentDetail("Cost");//cost
		table.AddAssignmentDetail("ActualCost");//actual cost
		return table;
	}
	
	/// <summary>
	/// Assignment work columns, including units, overtime and actual work.
	/// </summary>
	internal static Details Create_Assignment_Details_ForTasks_Work(){
		Details table = new Details();
		table.Name="Work";
		table.AddAssignmentDetail("ResourceName");//Name
		table.AddAssignmentDetail("Units");//units
		table.AddAssignmentDetail("Work");//work
		table.AddAssignmentDetail("OvertimeWork");//ot work
		table.AddAssignmentDetail("ActualWork");//actual work
		return table;
	}

	
	
	
	/// <summary>
	/// Resource cost columns; the table name "Cost" repeats a task table name, which works because
	/// the two kinds are looked up in separate arrays.
	/// </summary>
	internal static Details Create_Resources_Table_Cost(){
		Details table = new Details();
		table.Name="Cost";
		table.AddResourceDetail("ID");
		table.AddResourceDetail("Name");
		table.AddResourceDetail("Cost");
		table.AddResourceDetail("BaselineCost");
		table.AddResourceDetail("CostVariance");
		table.AddResourceDetail("ActualCost");
		table.AddResourceDetail("RemainingCost");
		return table;
	}
	
	/// <summary>
	/// Resource entry columns, from grouping and cost figures through units, rate and code.
	/// </summary>
	internal static Details Create_Resources_Table_Entry(){
		Details table = new Details();
		table.Name="Entry";
		table.AddResourceDetail("ID");
		table.AddResourceDetail("Name");
		table.AddResourceDetail("Group");
		table.AddResourceDetail("ActualCost");
		table.AddResourceDetail("CostVariance");
		table.AddResourceDetail("BaselineCost");
		table.AddResourceDetail("MaxUnits");
		table.AddResourceDetail("StandardRate");
		table.AddResourceDetail("Code");
		return table;
	}
	
	
	/// <summary>
	/// Entry layout for material resources, with the material label and cost per use.
	/// </summary>
	internal static Details Create_Resources_Table_EntryMaterialResources(){
		Details table = new Details();
		table.Name="Entry - Material Resources";
		
		table.AddResourceDetail("ID");
		table.AddResourceDetail("Name");
		table.AddResourceDetail("TypeString");
		table.AddResourceDetail("MaterialLabel");
		table.AddResourceDetail("Initials");
		table.AddResourceDetail("Group");
		table.AddResourceDetail("StandardRate");
		table.AddResourceDetail("CostPerUse");
		table.AddResourceDetail("AccrueAt");
		table.AddResourceDetail("Code");
		
		return table;
	}
	/// <summary>
	/// Entry layout for work resources, with max units, overtime rate and base calendar.
	/// </summary>
	internal static Details Create_Resources_Table_EntryWorkResources(){
		Details table = new Details();
		table.Name="Entry - Work Resources";
		
		table.AddResourceDetail("ID");
		table.AddResourceDetail("Name");
		table.AddResourceDetail("TypeString");
		table.AddResourceDetail("Initials");
		table.AddResourceDetail("Group");
		table.AddResourceDetail("MaxUnits");
		table.AddResourceDetail("StandardRate");
		table.AddResourceDetail("OvertimeRate");
		table.AddResourceDetail("CostPerUse");
		table.AddResourceDetail("AccrueAt");
		table.AddResourceDetail("BaseCalendar");
		table.AddResourceDetail("Code");
		
		return table;
	}
	
	/// <summary>
	/// Resource usage columns: ID, name and work.
	/// </summary>
	internal static Details Create_Resources_Table_Usage(){
		Details table = new Details();
		table.Name="Usage";
		table.AddResourceDetail("ID");
		table.AddResourceDetail("Name");
		table.AddResourceDetail("Work");
		return table;
	}
	
	
	
	
	/// <summary>
	/// Deep copy: Enabled, Name and a cloned Detail for each column, so changing a copied column
	/// leaves the source table as it was.
	/// </summary>
	public object Clone() {
		Details table = new Details();
		table.Enabled = Enabled;
		table.Name = Name;
		
		foreach(Detail d in DetailsArray){
			table.DetailsArray.Add((Detail) d.Clone());
		}
		return table;
	}

	/// <summary>
	/// Lets callers foreach over the columns directly, in the order they were added.
	/// </summary>
	public IEnumerator GetEnumerator() {
		return DetailsArray.GetEnumerator();
	}

	
}/* end class Details */
	
	
	
	//////////////////////////////////////////////////
//
//  assembles Details objects for the task, task details,
//  resource and assignment details tables
//
//////////////////////////////////////////////////

internal class MPPTables {
	
	
	/// <summary>
	/// Replaces all four static arrays with newly built tables, discarding any changes made to the
	/// shared instances. The factory lists and order here repeat the field initializers below, so
	/// the two need to be changed together.
	/// </summary>
	internal static void CreateTables(){
	    	TaskTables = new  Details[]{
		    				Details.Create_Tasks_Table_Baseline(),
		    				Details.Create_Tasks_Table_Cost(),
		    				Details.Create_Tasks_Table_EarnedValue(),
		    				Details.Create_Tasks_Table_Entry(),
		    				Details.Create_Tasks_Table_Summary(),
		    				Details.Create_Tasks_Table_Variance()
		    			     };
	    	TaskDetailsTable = new Details[]{
		    				Details.Create_Tasks_Details_Notes(),
		    				Details.Create_Tasks_Details_Predecessors(),
		    				Details.Create_Tasks_Details_Successors()
		    			     };
	    	ResourceTables = new Details[] {
		    					Details.Create_Resources_Table_Cost(),
		    					Details.Create_Resources_Table_Entry(),
		    					Details.Create_Resources_Table_EntryMaterialResources(),
		    					Details.Create_Resources_Table_EntryWorkResources(),
		    					Details.Create_Resources_Table_Usage()
		    				    };
	    	AssignmentDetailsTableForTasks = new Details[] {
		    						Details.Create_Assignment_Details_ForTasks_Schedule(),
		    						Details.Create_Assignment_Details_ForTasks_Cost(),
		    						Details.Create_Assignment_Details_ForTasks_Work()
		    					       };
	}
	
	/// <summary>
	/// Built once when the class is first used. These instances are shared: the name lookups return
	/// them rather than copies.
	/// </summary>
	internal static Details[] TaskTables = new Details[]{
						Details.Create_Tasks_Table_Baseline(),
						Details.Create_Tasks_Table_Cost(),
						Details.Create_Tasks_Table_EarnedValue(),
						Details.Create_Tasks_Table_Entry(),
						Details.Create_Tasks_Table_Summary(),
						Details.Create_Tasks_Table_Variance()
						   };
	/// <summary>
	/// Detail tables for a task, handed to callers only as copies through Clone_TaskDetailsTables.
	/// </summary>
	internal static Details[] TaskDetailsTable = new Details[]{
						Details.Create_Tasks_Details_Notes(),
						Details.Create_Tasks_Details_Predecessors(),
						Details.Create_Tasks_Details_Successors()
						   };
	/// <summary>
	/// Shared resource tables, searched by ResourceTableForName.
	/// </summary>
	internal static Details[] ResourceTables = new Details[] {
							Details.Create_Resources_Table_Cost(),
							Details.Create_Resources_Table_Entry(),
							Details.Create_Resources_Table_EntryMaterialResources(),
							Details.Create_Resources_Table_EntryWorkResources(),
							Details.Create_Resources_Table_Usage()
							  };
	/// <summary>
	/// Assignment detail tables for a task, handed out as copies through
	/// Clone_AssignmentDetailsTablesForTasks.
	/// </summary>
	internal static Details[] AssignmentDetailsTableForTasks = new Details[] {
								Details.Create_Assignment_Details_ForTasks_Schedule(),
								Details.Create_Assignment_Details_ForTasks_Cost(),
								Details.Create_Assignment_Details_ForTasks_Work()
								  };
	
	
	
	
	/* from a name, give the selected Task table */
	internal static Details TaskTableForName(string name){
		// Compares upper-cased names, so "entry" finds the "Entry" table. It returns the shared
		// instance itself, so edits to the result show up for every later caller. A null name
		// throws at ToUpper, and an unmatched name throws after the loop.
		for(int i=0;i<TaskTables.Length;i++){
			if(name.ToUpper().Equals(TaskTables[i].Name.ToUpper())) return TaskTables[i];
		}
		throw new Exception("MPPTable.TaskTableForName: unknown table name "+name);
	}

	/* from a name, give the selected Resource table */
	internal static Details ResourceTableForName(string name){
		// Case-insensitive lookup over ResourceTables that returns the shared instance; throws on
		// a name that matches no table.
		for(int i=0;i<ResourceTables.Length;i++){
			if(name.ToUpper().Equals(ResourceTables[i].Name.ToUpper())) return ResourceTables[i];
		}
		throw new Exception("MPPTable.ResourceTableForName: unknown table name "+name);
	}

	
	/// <summary>
	/// Gives the caller its own copy of the task detail tables.
	/// </summary>
	internal static Details[] Clone_TaskDetailsTables(){
		return Clone_DetailsTable(TaskDetailsTable);
	}
	/// <summary>
	/// Gives the caller its own copy of the assignment detail tables.
	/// </summary>
	internal static Details[] Clone_AssignmentDetailsTablesForTasks(){
		return Clone_DetailsTable(AssignmentDetailsTableForTasks);
	}
	
	/// <summary>
	/// Clones each table in order into a new array of the same length; an empty input gives an
	/// empty array and a null entry throws.
	/// </summary>
	internal static Details[] Clone_DetailsTable(Details[] tables){
		Details[] newTables = new Details[tables.Length];
		for(int i=0;i<tables.Length;i++){
			newTables[i] = (Details) tables[i].Clone();
		}
		return newTables;
	}

	
}/* end class MPPTables */
}/* util namespace */
