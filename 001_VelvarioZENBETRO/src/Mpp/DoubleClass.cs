/*
 * Reinterprets the raw 64 bits of a long as a double and back, converting through a byte array
 * each way.
 */
namespace Velvario.ZENBETRO.Mpp
{
	
	public class DoubleClass
	{
		public DoubleClass()
		{
		}
		public static double longBitsToDouble(long mValue)
		{
			byte[] bytes = System.BitConverter.GetBytes(mValue);
			return System.BitConverter.ToDouble(bytes, 0);
		}
		
		public static long doubleToLongBits(double mValue)
		{
			byte[] bytes = System.BitConverter.GetBytes(mValue);
			return System.BitConverter.ToInt64(bytes, 0);
		}
	}
}
