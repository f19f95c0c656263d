using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Simple comparison between ResourceIDs to facilitate
    /// sorting to guarantee merge sequence.
    /// </summary>
    class ResourceAssignmentComparer : IComparer
    {
        /// <summary>
        /// Sort ResourceAssignments by ResourceID
        /// </summary>
        /// <param name="x">Object to be Cast to ResourceAssignment</param>
        /// <param name="y">Object to be Cast to ResourceAssignment</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            // Both arguments must be ResourceAssignment instances, or the cast throws. Ordering
            // follows ResourceID.CompareTo.
            return ((ResourceAssignment)x).ResourceID.CompareTo(((ResourceAssignment)y).ResourceID);
        } 
    }

    /// <summary>
    /// Simple strongly typed collection of TPDs.
    /// </summary>
    [Serializable]
    public class AssignmentTPDCollection : System.Collections.CollectionBase
    {
        //Reference to parent ResourceAssignment
        internal ResourceAssignment   ParentAssignment     = null;

        /// <summary>
        /// Constructor; Sets ParentAssignment
        /// </summary>
        /// <param name="_assign"></param>
        public AssignmentTPDCollection(ResourceAssignment _assign)
        {
            ParentAssignment = _assign;
        }

        /// <summary>
        /// Strongly Typed Indexer
        /// </summary>
        internal TPD this[int index]
        {
            get { return ((TPD)List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Strongly Typed IndexOf()
        /// </summary>
        internal int IndexOf(TPD _tpd)	
        {
            return (List.IndexOf(_tpd));
        }
        
        /// <summary>
        /// Strongly typed Add()
        /// </summary>
        internal void Add(TPD _tpd)
        {
            List.Add(_tpd);
        }

        #region Finish Method suite

        /// <summary>
        /// CalculateTPDFinishDates() will increment through all TPD objects in
        /// collection, setting the start/finish of each, as well as the start
        /// of the subsequent element if valid.
        /// </summary>
        public void CalculateTPDFinishDates()
        {
            // Count is read on every pass, but the loop never adds or removes items.
            for (int i = 0; i < Count; i++)
            {
                TPD          thisTPD = this[i];

                if (thisTPD.IsDataPast)
                {
                    // DateTime.MinValue marks a start that was never set. A start already chained
                    // from the previous segment is kept as it is.
                    if (thisTPD.Start == DateTime.MinValue)
                    {
                        // Past segments are anchored at midnight of the assignment start, because
                        // .Date drops the time of day.
                        thisTPD.CalculateStartDate(ParentAssignment.Start.Date);
                    }
                    thisTPD.CalculateFinishDate();
                    
                    // A following past segment with the same LastDuration starts exactly where
                    // this one finishes, so segments chain end to end. Its own start is set here,
                    // before it is visited, so the loop must run forward.
                    if ((i < (Count - 1)) && this[(i + 1)].IsDataPast && (this[(i + 1)].LastDuration == thisTPD.Duration))
                    {
                        this[(i+1)].Start = thisTPD.Finish;
                    }
                }
                else
                {
                    if (thisTPD.Start == DateTime.MinValue)
                    {
                        // Future segments are anchored at the assignment's resumeDate instead.
                        thisTPD.CalculateStartDate(ParentAssignment.resumeDate);
                    }
                    thisTPD.CalculateFinishDate();

                    // Chaining happens only between neighbours on the same side of the data. A
                    // past segment never sets the start of a following future one.
                    if ((i < (Count - 1)) && !this[(i + 1)].IsDataPast && (this[(i + 1)].LastDuration == thisTPD.Duration))
                    {
                        this[(i + 1)].Start = thisTPD.Finish;
                    }
                }    
            }
        }
        #endregion

        /// <summary>
        /// method to compute the durtion of the activity between the two dates.
        /// Remember that the beginning and ending date any be between the braxket times
        /// set earlier
        /// </summary>
        /// <param name="_start">start boundary</param>
        /// <param name="_finish">finish boundary</param>
        public MPXDuration GetDurationForInterval(DateTime _start, DateTime _finish)
        {
            double total_time    = 0.0;
            double overlap_time  = 0.0;
            bool   overallocated = false;

            foreach (TPD o in this.List)
            {
                DateTime finish = o.Finish;
                // Both tests are strict, so a segment that only touches the interval at one end
                // adds nothing and does not raise the overallocation flag.
                if (finish.Ticks > _start.Ticks)
                {
                    if (o.Start.Ticks < _finish.Ticks)
                    {
                        // Calendar working time in the overlap is scaled by Peak. For example, 8
                        // hours of overlap at Peak 0.5 counts as 4 hours.
                        overlap_time = o.Calendar.GetIntersectionForWork(_start, _finish, o.Start, o.Finish).Duration * o.Peak;
                        total_time  += overlap_time;

                        // One overlapping overallocated segment is enough to flag the whole
                        // result.
                        if (o.Overallocated) overallocated = true;
                    }
                }
            }

            // The total is in hours of working time (MPXDurUOM.Milliseconds is the hours code), and an
            // empty collection gives zero, not overallocated.
            return (new MPXDuration(total_time, MPXDurUOM.Milliseconds) { Overallocated = overallocated });
        }

        /// <summary>
        /// method to compute the durtion of the activity between the two dates.
        /// Remember that the beginning and ending date any be between the braxket times
        /// set earlier
        /// </summary>
        /// <param name="_start">start boundary</param>
        /// <param name="_finish">finish boundary</param>
        public MPXDuration GetDurationForInterval_(DateTime _start, DateTime _finish)
        {
            double total_time = 0.0;
            double overlap_time = 0.0;
            bool overallocated = false;

            foreach (TPD o in this.List)
            {
                DateTime finish = o.Finish;
                if (finish.Ticks > _start.Ticks)
                {
                    if (o.Start.Ticks < _finish.Ticks)
                    {
                        // Unlike GetDurationForInterval, this overlap is not multiplied by Peak.
                        overlap_time = o.Calendar.GetIntersectionForWork(_start, _finish, o.Start, o.Finish).Duration;
                        total_time += overlap_time;

                        if (o.Overallocated) overallocated = true;
                    }
                }
            }

            return (new MPXDuration(total_time, MPXDurUOM.Milliseconds) { Overallocated = overallocated });
        }
    }

}
