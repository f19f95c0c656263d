/*
 * Supplies a POILogger in which every method does nothing, so code can make logging calls without
 * any condition and no output is produced. Because check answers false, callers that test a level
 * before building their log arguments skip that work. Each log and logFormatted overload, with or
 * without an exception, discards what it is given.
 */
using System;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// This class is just a generic dummy class for logging, so that
	/// no code need check for nulls before calling logger.log() 
	/// </summary>
	internal class NullLogger : POILogger
	{
		/// <summary>
		/// The category name is ignored and no state is kept, so one instance behaves the same for
		/// any category.
		/// </summary>
		internal override void initialize(string cat)
		{
		}

		internal override void log(int level, object obj1)
		{
		}

		/// <summary>
		/// Reports every level as disabled, whatever its value, so logging guarded by this check is
		/// skipped.
		/// </summary>
		internal override bool check(int level)
		{
			return false;
		}

		/// <summary>
		/// The overloads taking two to eight objects differ only in how many arguments they take,
		/// and all of them discard those arguments.
		/// </summary>
		internal override void log(int level, object obj1, object obj2)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8)
		{
		}

		/// <summary>
		/// The overloads that take an exception drop it as well; it is neither rethrown nor
		/// recorded.
		/// </summary>
		internal override void log(int level, object obj1, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, Exception exception)
		{
		}

		internal override void log(int level, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, Exception exception)
		{
		}

		/// <summary>
		/// The message format string is never evaluated, so a malformed format causes no error
		/// here.
		/// </summary>
		internal override void logFormatted(int level, string message, object obj1)
		{
		}

		internal override void logFormatted(int level, string message, object obj1, object obj2)
		{
		}

		internal override void logFormatted(int level, string message, object obj1, object obj2, object obj3)
		{
		}

		internal override void logFormatted(int level, string message, object obj1, object obj2, object obj3, object obj4)
		{
		}
	}

}
