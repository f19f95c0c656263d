/*
 * Stores one choice between BASELINE_PLAN and ACTUAL_PLAN along with the owning MPPFile. The
 * constructor sets ACTUAL_PLAN, and the setter stores any value without checks.
 */
namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for ProgressLinesRelationTo.
	/// </summary>
	public class ProgressLinesRelationTo
	{
		public enum ValueEnum
			{
				BASELINE_PLAN = 0,
				ACTUAL_PLAN = 1
			}
		private ValueEnum		mValue;
		private MPPFile			mFile;
		public ValueEnum Value
		{
			get {return mValue;}
			set {mValue=value;}
		}
		public MPPFile File
		{
			get {return mFile;}
			set {mFile=value;}
		}
		public ProgressLinesRelationTo(MPPFile mFile)
		{
			this.mFile=mFile;
			mValue=ValueEnum.ACTUAL_PLAN;
		}
	}
}
