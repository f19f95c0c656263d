using System.Text;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// A StringBuilder that the pages fill with +=: each value added is appended in place, and
	/// the text is taken back with a (string) cast or ToString.
	/// </summary>
	public class StringBuilder2
	{
		private readonly StringBuilder text;

		public StringBuilder2() { text = new StringBuilder(); }

		public StringBuilder2(string value) { text = new StringBuilder(value); }

		public static StringBuilder2 operator +(StringBuilder2 builder, object value)
		{
			builder.text.Append(value);
			return builder;
		}

		public static explicit operator string(StringBuilder2 builder)
		{
			return builder.text.ToString();
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}
}
