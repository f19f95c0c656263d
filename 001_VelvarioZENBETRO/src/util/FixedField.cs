namespace Velvario.ZENBETRO.util
{
	/// <summary>A field of fixed size at a fixed offset of a byte array.</summary>
	internal interface FixedField
	{
		void readFromBytes(byte[] data);

		void readFromStream(System.IO.Stream stream);

		void writeToBytes(byte[] data);

		string toString();
	}
}
