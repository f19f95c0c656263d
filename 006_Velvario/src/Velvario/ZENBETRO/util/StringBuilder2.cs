using System.Text;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// A StringBuilder that the pages fill with +=: each value added is appended in place, and
	/// the stream is taken back with a (string) cast or ToString.
	/// </summary>
	public class StringBuilder2
	{
		/// <summary>The text so far, for writers that append to a StringBuilder.</summary>
		public readonly StringBuilder stream;

		public StringBuilder2() { stream = new StringBuilder(); }

		public StringBuilder2(string value) { stream = new StringBuilder(value); }

		public static StringBuilder2 operator +(StringBuilder2 builder, object value)
		{
			builder.stream.Append(value);
			return builder;
		}

		public static explicit operator string(StringBuilder2 builder)
		{
			return builder.stream.ToString();
		}

		public override string ToString()
		{
			return stream.ToString();
		}
	}
}
