using System;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// A logger of the compound-file code: log levels are ints, and check(level) tells whether a
	/// message at that level would be recorded.
	/// </summary>
	internal abstract class POILogger
	{
		internal abstract void initialize(string cat);

		internal abstract bool check(int level);

		internal abstract void log(int level, object obj1);

		internal abstract void log(int level, object obj1, object obj2);

		internal abstract void log(int level, object obj1, object obj2, object obj3);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8);

		internal abstract void log(int level, object obj1, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, Exception exception);

		internal abstract void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, Exception exception);

		internal abstract void logFormatted(int level, string message, object obj1);

		internal abstract void logFormatted(int level, string message, object obj1, object obj2);

		internal abstract void logFormatted(int level, string message, object obj1, object obj2, object obj3);

		internal abstract void logFormatted(int level, string message, object obj1, object obj2, object obj3, object obj4);
	}
}
