/*
 * Holds a list of dates, a status flag and the owning MPPFile as plain properties. A new instance
 * has Status false and a null List, so readers must check List for null before use.
 */
namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for ProgressLinesDateList.
	/// </summary>
	public class ProgressLinesDateList
	{
		private System.Collections.ArrayList	mList;
		private bool							mStatus;
		private MPPFile							mFile;
		public System.Collections.ArrayList List
		{
			get {return mList;}
			set {mList=value;}
		}
		public bool Status
		{
			get {return mStatus;}
			set {mStatus=value;}
		}
		public MPPFile File
		{
			get {return mFile;}
			set {mFile=value;}
		}
		public ProgressLinesDateList(MPPFile mFile)
		{
			this.mFile=mFile;
			mStatus=false;
			mList=null;
		}
	}
}
