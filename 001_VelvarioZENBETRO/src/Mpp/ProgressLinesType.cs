/*
 * Stores one of four TypeEnum values, LEFT_TOP through RIGHT_BOTTOM, along with the owning
 * MPPFile. New instances start at LEFT_TOP, and the setters store any value unchecked.
 */
namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for ProgressLinesType.
	/// </summary>
	public class ProgressLinesType
	{
		public enum TypeEnum
			{
				LEFT_TOP = 0,
				RIGHT_TOP = 1,
				LEFT_BOTTOM = 2,
				RIGHT_BOTTOM = 3
			}
		private TypeEnum		mType;
		private MPPFile			mFile;

		public TypeEnum Type
		{
			get {return mType;}
			set {mType=value;}
		}
		public MPPFile File
		{
			get {return mFile;}
			set {mFile=value;}
		}
		public ProgressLinesType(MPPFile mFile)
		{
			this.mFile=mFile;
			mType=TypeEnum.LEFT_TOP;
		}
	}
}
