#region Using Directvicces

using System;
using System.Collections;
using System.IO;

#endregion

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	///     This class extends Props to read MPP8 properties.
	/// </summary>
	internal sealed class Props8 : Props
	{
		//
		private bool m_complete = true; // did it read out all of the bits?

		//
		internal Props8(System.IO.Stream mInputStream)
		{
			// Each record is three ints (length, field, constant) followed by data. Any exception
			// ends reading, keeping the records already mapped.
			try
			{
				var _xdata = new byte[16];
				mInputStream.Read(_xdata, 0, _xdata.Length);

				int OFFSET = _xdata.Length;

				// The record count is the short at offset 12 of the 16-byte header.
				int _count = MPPUtility.getShort(_xdata, 12); // number of records in table

				for (int i = 0; i < _count; i++)
				{
					int _length = readInt(mInputStream);
					var _field = readInt(mInputStream);
					int _constant = readInt(mInputStream);
					int _vPos = 0;
					// Constant 65536 marks a 4-byte record whose length int is kept as a value.
					// For such a record, [value, offset just past its data] is stored instead of
					// bytes. A first such record stores offset 16 + 12 + 4 = 32.
					if (_constant == 65536)
					{
						_vPos = _length;
						_length = 4;
					}

					// 12 for the length, alt ID + const, 4 is for the length of the length?
					OFFSET += 12 + _length;

					if (_length > 0 && _length < mInputStream.Length)
					{
						var _prop = new byte[_length];
						try
						{
							mInputStream.Read(_prop, 0, _prop.Length);
						}
						catch
						{
						}
						// The first occurrence of a field wins.
						if (!m_map.ContainsKey(_field))
						{
							if (_vPos > 0)
							{
								m_map.Add(_field, new[] {_vPos, OFFSET});
							}
							else
							{
								m_map.Add(_field, _prop);
							}
						}
					}
					// Odd-length data is padded to an even size.
					if (_length%2 != 0)
					{
						mInputStream.Seek(1, SeekOrigin.Current); // skip a pad byte;
						OFFSET++;
					}
				}
			}
			catch
			{
			}

			// We can not trust the Props' proj. file info so we get it from Project folder

			if (m_map.Contains(SUBPROJECTS))
			{
				var _f = (int[]) m_map[SUBPROJECTS];
				// _ln is the expected name length. The scan looks for an int equal to it and takes
				// the bytes that follow as the name.
				int _ln = _f[0];
				int _pos = _f[1];
				mInputStream.Position = _pos;
				while (mInputStream.Position < mInputStream.Length - 10)
				{
					int t = readInt(mInputStream);
					if (t == _ln && _ln > 0 && _ln < mInputStream.Length)
					{
						var _pname = new byte[_ln];
						try
						{
							mInputStream.Read(_pname, 0, _pname.Length);
						}
						catch
						{
						}
						m_map[SUBPROJECTS] = _pname;
						break;
					}
					// readInt consumes four bytes, so moving back two makes each try advance by a
					// net two bytes.
					mInputStream.Position = mInputStream.Position - 2; // if not found, step on by 2 bytes
				}
			}
		}

		public override string ToString()
		{
			var _s = new StringWriter();

			_s.WriteLine("BEGIN Props");
			if (m_complete)
			{
				_s.WriteLine("   COMPLETE");
			}
			else
			{
				_s.WriteLine("   INCOMPLETE");
			}

			IEnumerator _i = m_map.Keys.GetEnumerator();
			while (_i.MoveNext())
			{
				var _field = (int) _i.Current;
				object _v = m_map[_field];
				var _b = _v as byte[];
				_s.WriteLine("   Key: " + _field + " Value: " + (_b != null ? MPPUtility.hexdump(_b, true) : string.Join(", ", (int[]) _v)));
			}

			_s.WriteLine("END Props");
			_s.WriteLine();
			// StringWriter.ToString still works after Close.
			_s.Close();
			return _s.ToString();
		}
	}
}
