using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Contains a collection of resource TPDs for the parent resource
	/// </summary>
	[Serializable]
	public class ResourceTPDCollection:CollectionBase
	{
		//Private fields
		private Resource m_ParentResource;

		/// <summary>
		/// List of resource interval items
		/// </summary>
		public ArrayList m_IntervalItems;

		/// <summary>
		/// The Parent resource object that contains the collection of TPDs for this
		/// resource
		/// </summary>
		internal Resource ParentResource
		{
			get
			{
				return(m_ParentResource);
			}
		}

		/// <summary>
		/// Returns the indexed resource TPD
		/// </summary>
		public TPD this[int index]
		{
			get
			{
				return((TPD)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		internal ResourceTPDCollection(Resource _res)
		{
			m_ParentResource=_res;
			m_IntervalItems=new ArrayList();
		}

		/// <summary>
		/// Returns the index from the internal list of the TPD with the specified values
		/// </summary>
		internal int IndexOf(TPD _tpd)
		{
			return(List.IndexOf(_tpd));
		}

		/// <summary>
		///Adds the TPD to the Resource TPD collection
		/// </summary>
		public void Add(TPD _tpd)
		{
			// Add Start and Finish of the tpd to the interval items list
			m_IntervalItems.Add(new ResourceIntervalItem(_tpd.Start,_tpd.Peak,IntervalItemTypes.Start,_tpd.IsDataPast));
			// Each TPD contributes a Start and a Finish item carrying the same peak. Those items
			// keep the running sum balanced, returning it to the starting level once every
			// assignment has ended. The TPD itself is not kept in List; List holds only the slices
			// built by ProcessIntervalItems.
			m_IntervalItems.Add(new ResourceIntervalItem(_tpd.Finish,_tpd.Peak,IntervalItemTypes.Finish,_tpd.IsDataPast));
		}

		/// <summary>
		/// Removes all TPDs from this collection
		/// </summary>
		public void ClearAll()
		{
			// Both lists are cleared together, so slices and interval items cannot go out of step
			// before the next processing pass.
			this.List.Clear();
			this.m_IntervalItems.Clear();
		}

		/// <summary>
		/// Processes the list of interval items to determine resource availability
		/// </summary>
		public void ProcessIntervalItems()
		{
			// With fewer than two items no slice can be formed, so nothing is added to the list.
			if (m_IntervalItems.Count>=2)
			{
				// Sort interval items using the IntervalItemComparer class
				m_IntervalItems.Sort(new IntervalItemComparer());

				// Define a variables to use in this function
				double curPeak=((ResourceIntervalItem)m_IntervalItems[0]).PeakValue;
				// The first item seeds the running peak and counters; the loop starts at index 1,
				// so its own Start must not be applied twice. After sorting, item 0 is the
				// earliest date and, on a tie, a Start.
				DateTime prevDate=((ResourceIntervalItem)m_IntervalItems[0]).DateValue;
				DateTime curDate;

				//The peaks to increment based to row type (past or future)
				int pastPeak=0;
				int futurePeak=0;

				//Get the first item, and increment the appropriate peak
				if (((ResourceIntervalItem)m_IntervalItems[0]).IsDataPast)
				{
					pastPeak++;
				}
				else
				{
					futurePeak++;
				}

				//Loop through all the interval items, processing them to determine
				//potential overallocation
				for(int i=1;i<m_IntervalItems.Count;i++)
				{
					ResourceIntervalItem item=(ResourceIntervalItem)m_IntervalItems[i];
					curDate=item.DateValue;

					//If the current peak is above zero and the current date is greater than the last date then add a TPD
					if (curDate.Ticks>prevDate.Ticks && curPeak>0)
					{ 
						//Create a new TPD that represents the difference between the
						//last interval item and the current one
						TPD tpd=new TPD(0,0,0,0,curPeak,false,m_ParentResource.ResourceCalendar,null,m_ParentResource);
						tpd.Start=prevDate;
						tpd.Finish=curDate;
						tpd.IsFinishCalculated=true;

						//If we already encountered a future start then set this tpd to be data future
						//otherwise to past
						if (futurePeak>0)
						{
							tpd.IsDataPast=false;
							//Calculate the overallocation for this resource at the tpd's specified peak
							//to determine if this particular resource can handle the amount of work
							//allocated to him
							tpd.Overallocated=tpd.CalculateOverallocation();
						}
						else
						{
							tpd.IsDataPast=true;
							tpd.Overallocated=false;
						}
						
						//Finally add the tpd to the internal list
						this.List.Add(tpd);
					}
					// prevDate advances on every item, even when no slice was added, so the next
					// slice always starts at the latest boundary seen.
					prevDate=curDate;

					//Determine the new peak value based on interval item type
					if (item.Type==IntervalItemTypes.Start)
					{
						curPeak+=item.PeakValue;
						if (item.IsDataPast)
						{
							pastPeak++;
						}
						else
						{
							futurePeak++;
						}
					}
					else
					{
						curPeak-=item.PeakValue;
						if (item.IsDataPast)
						{
							pastPeak--;
						}
						else
						{
							futurePeak--;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the resource overallocation within the specified date range
		/// </summary>
		/// <param name="_start">Start date</param>
		/// <param name="_finish">Finish date</param>
		public bool GetIntervalOverallocation(DateTime _start,DateTime _finish)
		{
			bool retValue=false;
			
			//Loop through all the TPDs within this collection and return true
			//if there is a TPD that has an overallocaton within the current boundary
			foreach(TPD tpd in this.List)
			{
				// A slice counts when it strictly overlaps the range. A slice that only touches
				// _start or _finish at a single instant is excluded.
				if (tpd.Finish.Ticks>_start.Ticks)
				{
					if (tpd.Start.Ticks<_finish.Ticks)
					{
						if (tpd.Overallocated)
						{
							retValue=true;
							break;
						}
					}
				}
			}
			return(retValue);
		}

		/// <summary>
		/// Returns the peak overallocation of the resource within the specified interval
		/// </summary>
		/// <param name="_start">Start date</param>
		/// <param name="_finish">Finish date</param>
		public double GetIntervalPeak(DateTime _start,DateTime _finish)
		{
			// Returns 0 when no slice overlaps the range.
			double maxPeak=0;

			//Loop through all the TPDs within the collection and return the peak value
			//for this particular inteval
			foreach(TPD tpd in this.List)
			{
				if (tpd.Finish.Ticks>_start.Ticks)
				{
					if (tpd.Start.Ticks<_finish.Ticks)
					{
						maxPeak=Math.Max(maxPeak,tpd.Peak);
					}
				}
			}
			return(maxPeak);

		}

	}

	/// <summary>
	/// A class used to compare two ResourceIntervalItem classes
	/// </summary>
	internal class IntervalItemComparer: IComparer
	{
		/// <summary>
		/// Compare two ResourceIntervalItems
		/// </summary>
		public int Compare(object x,object y)
		{
			//Cast objects to interval items
			ResourceIntervalItem x1=(ResourceIntervalItem)x;
			ResourceIntervalItem y1=(ResourceIntervalItem)y;
			if (x1.DateValue.Ticks>y1.DateValue.Ticks)
			{
				return 1;
			}
			else if (x1.DateValue.Ticks<y1.DateValue.Ticks)
			{
				return -1;
			}
			else
			{
				// On equal dates a Start sorts before a Finish. The running peak then rises before
				// it falls at a shared boundary, so it does not dip toward zero in between. No
				// slice is emitted at that instant either way.
				if (x1.Type==IntervalItemTypes.Start && y1.Type==IntervalItemTypes.Finish)
				{
					return -1;
				}
				else if (x1.Type==IntervalItemTypes.Finish && y1.Type==IntervalItemTypes.Start)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}
	}

	/// <summary>
	/// Resource interval items
	/// </summary>
	[Serializable]
	internal class ResourceIntervalItem
	{
		//Provate fields
		private IntervalItemTypes m_Type;
		private DateTime m_DateValue;
		private double m_PeakValue;
		private bool m_IsDataPast;

		/// <summary>
		/// The interval item type (Start or Finish)
		/// </summary>
		internal IntervalItemTypes Type
		{
			get
			{
				return(m_Type);
			}
			set
			{
				m_Type=value;
			}
		}

		/// <summary>
		/// The date of the item
		/// </summary>
		internal DateTime DateValue
		{
			get
			{
				return(m_DateValue);
			}
			set
			{
				m_DateValue=value;
			}
		}

		/// <summary>
		/// The peak of the item
		/// </summary>
		internal double PeakValue
		{
			get
			{
				return(m_PeakValue);
			}
			set
			{
				m_PeakValue=value;
			}
		}
		
		/// <summary>
		/// Boolean value that reflects which row does the resource
		/// item belongs to
		/// </summary>
		internal bool IsDataPast
		{
			get
			{
				return(m_IsDataPast);
			}
			set
			{
				m_IsDataPast=value;
			}
		}
	
		/// <summary>
		/// Internal constructor
		/// </summary>
		internal ResourceIntervalItem(DateTime _date,double _peak,IntervalItemTypes _type,bool _isPast)
		{
			this.m_DateValue=_date;
			this.m_PeakValue=_peak;
			this.m_Type=_type;
			this.m_IsDataPast=_isPast;
		}
	
	}

	/// <summary>
	/// Resource Availability contains availability information and peak units for this 
	/// availability.
	/// </summary>
	internal class ResourceAvailability
	{
		internal DateTime From;
		internal DateTime To;
		internal long Units;

		/// <summary>
		/// The constructor that initializes start to datetime.Min, finish to
		/// datetime.max and units to 100
		/// </summary>
		internal ResourceAvailability()
		{
			// Defaults describe open-ended availability at 100 units.
			From=DateTime.MinValue;
			To=DateTime.MaxValue;
			Units=100;
		}

	}

}
