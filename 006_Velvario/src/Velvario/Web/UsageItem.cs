namespace Velvario.Web
{
	/// <summary>What a row of the resource usage view shows.</summary>
	public enum UsageItemTypes
	{
		RESOURCE,
		ASSIGNMENT,
		TASK,
		UNASSIGNED,
		UNASSIGNED_SUBPRJ,
		RESOURCE_RP,
		ASSIGNMENT_RP,
		TASK_RP
	}

	/// <summary>
	/// A row of the resource usage view: a resource (or the unassigned tasks) and, below it
	/// (oParent set), its assignments; the item, its name as HTML and its total work.
	/// </summary>
	public class UsageItem
	{
		public UsageItem oParent;
		public object oItem;
		public UsageItemTypes oType;
		public string sItemName = "";
		public float fTotalWork;

		public UsageItem() { }

		public UsageItem(UsageItem parent)
		{
			oParent = parent;
		}
	}
}
