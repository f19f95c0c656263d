using System.Collections.Generic;

namespace Velvario.ZENBETRO.scheduling
{
    public class SessionData
    {
        public MyBitSet alteredRows;
        public bool mustRefreshTimescale;
        public bool mustCheckAllForced;
        public bool mustResortOnGetContent;
        public HashSet<int> alreadyComputedCriticals;

        /// <summary>
        /// The stored HashSet is the caller's own object, so later additions show on both sides.
        /// The ref does not tie the field to a later reassignment of the caller's variable.
        /// </summary>
        public SessionData(ref MyBitSet alteredRows, ref HashSet<int> alreadyComputedCriticals ,bool mustRefreshTimescale, bool mustCheckAllForced,bool mustResortOnGetContent)
        {
            this.alteredRows = alteredRows;
            this.mustRefreshTimescale = mustRefreshTimescale;
            this.mustCheckAllForced = mustCheckAllForced;
            this.mustResortOnGetContent = mustResortOnGetContent;
            this.alreadyComputedCriticals = alreadyComputedCriticals;
        }

        public SessionData()
        {
        }
    }
}
