using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>     
	/// Password exception class.
	/// </summary>
	public class MPPPasswordException:System.Exception
	{
		/// <summary>
		/// Unlike INCORRECT_PASSWORD, this value differs from MPXException's constant of the same
		/// name.
		/// </summary>
		public const string INVALID_PASSWORD_PROTECTED = "kPassException_InvalidPassProtected";
		
		public const string INCORRECT_PASSWORD = "kException_IncorectPass";
		
		/// <summary>        
		/// File that caused exception.
		/// </summary>
		public string File
		{
			// Null when the message-only constructor was used.
			get
			{
				return m_file;
			}
			
		}

        /// <summary>        
		/// Constructor of exception object with message.
		/// </summary>
		/// <param name="message">exception message base for this instance of the exception</param>
		public MPPPasswordException(string message):base(message)
		{
		}
		
		/// <summary>        
		/// Constructor of exception object with message and file name.
		/// </summary>
		/// <param name="message">exception message base for this instance of the exception</param>
		/// <param name="file">offending file</param>
		public MPPPasswordException(string message, string file):base(message)
		{
			m_file = file;
		}
		
		private string m_file;
	}
}
