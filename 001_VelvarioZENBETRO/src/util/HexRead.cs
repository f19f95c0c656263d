using System;

namespace Velvario.ZENBETRO.util
{
	class HexRead
	{
		/// <summary> Read all of the data from a file and convert the text into actual data.
		/// </summary>
		/// <param name="filename">the filename to read from
		/// </param>
		/// <returns> byte array
		/// </returns>
		internal static byte[] readData(System.String filename)
		{
			System.IO.Stream fis = new System.IO.FileInfo(filename).Open(System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				return readData(fis, - 1);
			}
			finally
			{
				fis.Close();
			}
		}
		
		/// <summary> Read all of the data from a file, after the first instance of the passed in
		/// section. Then convert the text into actual data.
		/// </summary>
		/// <param name="filename">the filename to read from
		/// </param>
		/// <param name="section">the first line of the section to read, ie - [Workbook]
		/// </param>
		/// <returns> byte array
		/// </returns>
		internal static byte[] readData(System.String filename, System.String section)
		{
			System.IO.Stream fis = new System.IO.FileInfo(filename).Open(System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				System.Text.StringBuilder cursection = new System.Text.StringBuilder();
				bool inSection = false;
				// Each byte is taken as one character, so the section name must be single-byte
				// text. A line break drops any partly read "[name".
				for (int chint = fis.ReadByte(); chint != - 1; chint = fis.ReadByte())
				{
					char ch = (char) chint;
					switch (ch)
					{
						
						case '[': 
							inSection = true;
							break;
						
						case '\n': 
						case '\r': 
							inSection = false;
							cursection = new System.Text.StringBuilder();
							break;
						
						case ']': 
							inSection = false;
							if (cursection.ToString().Equals(section))
								return readData(fis, '[');
							cursection = new System.Text.StringBuilder();
							break;
						
						case '\\': 
						default: 
							if (inSection)
								cursection.Append(ch);
							break;
						
					}
				}
			}
			finally
			{
				fis.Close();
			}
			// Reached only when the whole file held no matching section.
			throw new System.IO.IOException("Section '" + section + "' not found");
		}
		
		/// <summary> Read all of the data in the stream after the first instance of the
		/// end of line character.
		/// </summary>
		/// <param name="stream">the stream to read from
		/// </param>
		/// <param name="eofChar">the character which marks the end of the stream
		/// </param>
		/// <returns> byte array of data
		/// </returns>
		internal static byte[] readData(System.IO.Stream stream, int eofChar)
		{
			int digit = 0;
			byte b = 0;
			System.Collections.ArrayList bos = new System.Collections.ArrayList();
			for (; ; )
			{
				int chint = stream.ReadByte();
				char ch = (char) chint;
				// The end marker is tested before -1, so passing -1 simply reads to end of stream.
				if (chint == eofChar)
				{
					break;
				}
				if (chint == -1)
				{
					break;
				}
				switch (ch)
				{
					
					// Text from '#' to the line end is skipped, so hex digits inside it are
					// ignored.
					case '#': 
						readToEOL(stream);
						break;

					case '0': case '1': case '2': case '3': case '4': case '5': case '6': case '7': case '8': case '9': 
						// Two hex digits make one byte, high digit first. "4A" gives 0x4A = 74. A
						// trailing odd digit is dropped, and all other characters are ignored.
						b <<= 4;
						b += (byte) (ch - '0');
						digit++;
						if ((digit) == 2)
						{
							bos.Add(b);
							digit = 0;
							b = 0;
						}
						break;
					
						case 'a': 
						case 'A': 
						case 'b': 
						case 'B': 
						case 'c': 
						case 'C': 
						case 'd': 
						case 'D': 
						case 'e': 
						case 'E': 
						case 'f': 
						case 'F': 
							char offset = char.IsUpper(ch)?'A':'a';
							b <<= 4;
							// A letter counts 10 above its base. 'C' gives 12.
							b += (byte) (ch + 10 - offset);
							digit++;
							if ((digit) == 2)
							{
								bos.Add(b);
								digit = 0;
								b = 0;
							}
							break;
					
					default: 
						break;
					
				}
			}
			byte[] copy = (byte[])bos.ToArray(typeof(byte));
			byte[] tmp = new byte[copy.Length];
			for (int k = 0; k < copy.Length; k++)
			{
				tmp[k] = copy[k];
			}
			return tmp;
		}
		
		/// <summary> Read the data from a string. Used mostly in test cases.
		///
		/// </summary>
		/// <param name="data">the data to read from
		/// </param>
		/// <returns> byte array
		/// </returns>
		internal static byte[] readFromString(System.String data)
		{
			return readData(new System.IO.MemoryStream(POISupportClass.ToByteArray(data)), - 1);
		}
		
		/// <summary> Read a stream until the ending character. Used by readData.
		///
		/// </summary>
		/// <param name="stream">the stream to read from
		/// </param>
		private static void readToEOL(System.IO.Stream stream)
		{
			// Stops at the first '\r' or '\n'. The '\n' of a "\r\n" pair is left for the caller,
			// which ignores it.
			for (int chint = stream.ReadByte(); chint != - 1; chint = stream.ReadByte())
			{
				char ch = (char) chint;
				switch (ch)
				{
					
					case '\n':  case '\r':  // eol
						
						return ;
					
					default: 
						break;
					
				}
			}
		}
	} // HexRead
}
