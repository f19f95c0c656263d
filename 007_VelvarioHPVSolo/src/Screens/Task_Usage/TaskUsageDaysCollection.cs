using System;
using System.Collections;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
	/// <summary>
	/// The cells of one usage row (TaskUsageInfo.Days), one per period, by key; GetByIndex goes
	/// through them in key order.
	/// </summary>
	public class TaskUsageDaysCollection
	{
		private SortedList days = new SortedList();

		public int Count
		{
			get { return days.Count; }
		}

		public bool ContainsKey(string key)
		{
			return days.ContainsKey(key);
		}

		public void Add(string key, TaskUsageDay day)
		{
			days.Add(key, day);
		}

		public TaskUsageDay this[string key]
		{
			get { return (TaskUsageDay)days[key]; }
		}

		public TaskUsageDay GetByIndex(int index)
		{
			return (TaskUsageDay)days.GetByIndex(index);
		}

		public void Clear()
		{
			days.Clear();
		}
	}
}
