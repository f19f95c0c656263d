/*
 * Holds the switch for an always-shown progress line and works out its date, either today or the
 * project's status date from the MPPFile header. ProgressLines reads Status and Date to add that
 * date as its CURRENT entry.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    public class ProgressLinesAlwaysDisplayCurrent
    {
        // Enum
        public enum ValueEnum { AT_PROJECT_STATUS_DATE, AT_CURRENT_DATE }

        private bool mStatus;
        private ValueEnum mValue;
        private MPPFile mFile;
        // Property
        private String msgWarning {
            get { return mFile.Lang.HPVDictionary["kFRMProgressLines_StatusDateMsg"].ToString(); }
        }
        public bool Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
        public ValueEnum Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
        public MPPFile File
        {
            get { return mFile; }
            set { mFile = value; }
        }
        public DateTime Date
        {
            // Always returns midnight of the chosen day. In status-date mode, a status date equal
            // to DateTime.MinValue shows a message box with the localized warning on every read,
            // then falls back to today.
            get{
                // 取得日期
                int mYear, mMonth, mDay;
                if (Value == ValueEnum.AT_CURRENT_DATE) {
                    mYear = DateTime.Today.Year;
                    mMonth = DateTime.Today.Month;
                    mDay = DateTime.Today.Day;
                }
                else {
                    if (mFile.ProjectHeader.DateStatus == DateTime.MinValue)
                    {
                        System.Windows.Forms.MessageBox.Show(msgWarning, "Velvario Project Viewer", System.Windows.Forms.MessageBoxButtons.OK);
                        mYear = DateTime.Today.Year;
                        mMonth = DateTime.Today.Month;
                        mDay = DateTime.Today.Day;
                    }
                    else
                    {
                        mYear = mFile.ProjectHeader.DateStatus.Year;
                        mMonth = mFile.ProjectHeader.DateStatus.Month;
                        mDay = mFile.ProjectHeader.DateStatus.Day;
                    }
                }


                return new DateTime(mYear, mMonth, mDay, 0, 0, 0);
            }
        }

        // Constructor
        public ProgressLinesAlwaysDisplayCurrent(MPPFile mFile)
        {
            // A new instance starts switched off and set to the project status date.
            this.mFile = mFile;
            mStatus = false;
            mValue = ValueEnum.AT_PROJECT_STATUS_DATE;
        }
    }
}
