/*
 * Holds the date-label settings for the progress lines of one MPPFile: whether labels are shown,
 * an integer Value, and the label font.
 */
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
    public class ProgressLinesDateDisplay
    {
        private bool mShow;
        private int mValue;
        private Font mLabel;
        private MPPFile mFile;

        public bool Show
        {
            get { return (mShow); }
            set { mShow = value; }
        }

        public int Value
        {
            get { return (mValue); }
            set { mValue = value; }
        }

        public Font Label
        {
            get { return (mLabel); }
            set { mLabel = value; }
        }

        public MPPFile File
        {
            get { return (mFile); }
            set { mFile = value; }
        }

        /// <summary>
        /// Defaults are labels hidden, Value 26 and an 8-point regular Arial font created for this
        /// instance.
        /// </summary>
        public ProgressLinesDateDisplay(MPPFile mFile)
        {
            this.mFile = mFile;

            // Set default
            Show = false;
            Value = 26;
            Label = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
        }
    }
}
