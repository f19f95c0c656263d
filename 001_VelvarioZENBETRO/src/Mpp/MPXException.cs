/*
 * Defines a general exception whose message is one of the code strings listed here. An optional
 * nested exception is stored in its own field and exposed through the Exception property.
 * printStackTrace writes this exception's trace and then, if one exists, the nested exception's
 * trace.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>     
	/// General exception class.
	/// </summary>
	public class MPXException : System.Exception
	{
		public const string MAXIMUM_RECORDS = "kException_Maximum";

		public const string INVALID_TIME_UNIT = "kException_InvalidTimeUnit";

		public const string INVALID_TIME = "kException_InvalidTime";

		public const string INVALID_DATE = "kException_InvalidDate";

		public const string INVALID_NUMBER = "kException_InvalidNumber";

		public const string INVALID_DURATION = "kException_InvalidDuration";

		public const string INVALID_RECORD = "kException_InvalidRecord";

		public const string READ_ERROR = "kException_ErrReading";

		public const string CALENDAR_ERROR = "kException_InvalidCalendar";

		public const string INVALID_OUTLINE = "kException_InvalidOutline";

		public const string INVALID_FORMAT = "kException_InvalidFormat";

		public const string INVALID_PASSWORD_PROTECTED = "kException_InvalidPass";

		public const string INCORRECT_PASSWORD = "kException_IncorectPass";

		public const string INVALID_FILE = "kException_InvalidFile";

		public const string INVALID_TASK_FIELD_NAME = "kException_TaskFieldName";

		public const string INVALID_RESOURCE_FIELD_NAME = "kException_ResourceFieldName";

		/// <summary>        
		/// Base constructor.
		/// </summary>
		/// <param name="message">message string</param>
		public MPXException(string message) : base(message)
		{
			// Nothing to do
		}

		/// <summary>        
		/// Base constructor.
		/// </summary>
		/// <param name="message">message string</param>
		/// <param name="exception">source exception</param>
		public MPXException(string message, System.Exception exception) : base(message)
		{
			// The base constructor gets only the message, so InnerException stays null and the
			// nested exception lives only in this field.
			this.m_exception = exception;
		}

		private System.Exception m_exception;

		public virtual System.Exception Exception
		{
			get
			{
				return m_exception;
			}
			
		}

		/// <summary>
		/// Writes this exception's own trace first, then a blank line, the label and the nested
		/// trace; nothing is added when there is no nested exception.
		/// </summary>
		public void  printStackTrace(System.IO.StreamWriter s)
		{
			// First, print my stack trace
			SupportClass.WriteStackTrace(this, s);

			// If there is an exception, print it
			if (m_exception != null)
			{
				s.WriteLine();
				s.Write("Nested Exception is: ");
				SupportClass.WriteStackTrace(m_exception, s);
			}
		}
	}
}
