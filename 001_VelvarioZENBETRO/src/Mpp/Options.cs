/*
 * Holds project option values read from a raw byte block. Options builds a schedule part and an
 * edit part from the same bytes. The schedule part scans those bytes for two fixed 8-byte markers
 * to pick the duration and work units, and keeps default units when a marker is absent. Each class
 * also has a public constructor that takes values directly without parsing.
 */
using System;

using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp {
    [Serializable]
    public class Options {
        readonly OptionsSchedule _schedule;
        readonly OptionsEdit _edit;
        public OptionsSchedule Schedule {
            get { return _schedule; }
        }
        public OptionsEdit Edit {
            get { return _edit; }
        }
        public Options(OptionsSchedule os,OptionsEdit oe) {
            _schedule = os;
            _edit = oe;
        }

        #region Internal Classes and Methods

        /// <summary>
        /// Both parts receive the same whole array and each reads it on its own.
        /// </summary>
        internal Options(byte[] data) {
            _schedule = new OptionsSchedule(data);
            _edit = new OptionsEdit(data);
            Parse(data);
        }

        void Parse(byte[] data) {
        }
        #endregion
    }

    [Serializable]
    public class OptionsSchedule {
        internal const int DEFAULT_DURATION_UNITS = 7;
        internal const int DEFAULT_WORK_UNITS = 2;
        const long DurationKey = 8627683349;
        const long WorkKey    = 8627683350;

        internal int NewTasksStart;
        public TimeUnitsEnum DurationTypeUnits;
        public TimeUnitsEnum WorkTypeUnits;		
        internal int TaskType;

        #region Internal Classes and Methods
        internal OptionsSchedule(byte[] data) {
            // Defaults are set before Parse, so a marker that is not found leaves these values in
            // place.
            NewTasksStart               = 0;
            DurationTypeUnits           = MPPUtility.getDurationUnits(DEFAULT_DURATION_UNITS);
            WorkTypeUnits               = MPPUtility.getWorkUnits(DEFAULT_WORK_UNITS);
            TaskType                    = 0;
            Parse(data);
            
        }
        /// <summary>
        /// NewTasksStart and TaskType keep their field default of 0 here.
        /// </summary>
        public OptionsSchedule(TimeUnitsEnum work_units, TimeUnitsEnum duration_units) {
            DurationTypeUnits = duration_units;
            WorkTypeUnits = work_units;
        }

        /// <summary>
        /// Returns the index just past the first position whose 8-byte value equals key, or -1 if
        /// there is none. For example, a match at offset 10 returns 18. Because i stays below
        /// Length - 8, a returned offset is always inside the array, and arrays of eight bytes or
        /// fewer give -1.
        /// </summary>
        int SearchKey(byte[] data, long key){
            int retVal = -1;
            for (int i = 0; i < data.Length - 8; i++) {
                long lkey = MPPUtility.getLong(data, i);
                if (lkey == key) {
                    retVal = i + 8;
                    break;
                }
            }
            return retVal;
        }


        void Parse(byte[] data) {

            int durationoffset = SearchKey(data, DurationKey);
            // The unit code is the single byte right after the marker.
            if (durationoffset != -1) {
                DurationTypeUnits = MPPUtility.getDurationUnits(MPPUtility.getByte(data, durationoffset));
            }
            int workoffset = SearchKey(data, WorkKey);
            if (workoffset != -1) {
                WorkTypeUnits = MPPUtility.getWorkUnits(MPPUtility.getByte(data, workoffset));
            }
        }
    }
    #endregion
}
