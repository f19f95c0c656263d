using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	// The members of the block readers that take the MPPFile being read, to undo its password
	// protection (MPPFile.Pass); kept apart so the readers build without MPPFile.

	public static partial class MPPUtility
	{
		/// <summary>
		/// Undoes the password protection of a block read from a protected file: fixed data with
		/// the file's key, other blocks by the XOR scheme. Blocks of unprotected files are left as
		/// they are.
		/// </summary>
		internal static void Decrypt(MPPFile file, byte[] data, bool fixedData)
		{
			if (file.Pass == null)
			{
				return;
			}
			if (fixedData)
			{
				file.Pass.Decrypt(data);
			}
			else
			{
				file.Pass.DecryptXor(data);
			}
		}
	}

	internal sealed partial class FixedData
	{
		/// <summary>As FixedData(meta, stream), the stream first decrypted with the file's password (2010 and later).</summary>
		internal FixedData(FixedMeta meta, Stream mInputStream, MPPFile file) : this(meta, Decrypt(file, mInputStream))
		{
		}

		internal FixedData(int itemSize, Stream mInputStream, MPPFile file) : this(itemSize, Decrypt(file, mInputStream))
		{
		}

		private static Stream Decrypt(MPPFile file, Stream mInputStream)
		{
			return file.Pass != null ? file.Pass.Decrypt(mInputStream, MPPPassProtection.TYPE_FIXEDDATA) : mInputStream;
		}

		/// <summary>Undoes the XOR coding of a protected file's items, in place.</summary>
		internal void Decode(MPPFile file)
		{
			foreach (byte[] item in m_array)
			{
				if (item != null)
				{
					MPPUtility.Decrypt(file, item, false);
				}
			}
		}
	}

	internal sealed partial class Var2Data
	{
		/// <summary>As Var2Data(meta, stream), the stream first decrypted with the file's password (2010 and later).</summary>
		internal Var2Data(VarMeta meta, Stream mInputStream, MPPFile file)
			: this(meta, file.Pass != null ? file.Pass.Decrypt(mInputStream, MPPPassProtection.TYPE_VAR2DATA) : mInputStream)
		{
		}

		/// <summary>Decrypts a whole Var2Data stream's bytes in place for the file's password (2010 and later).</summary>
		internal static void GetDecArray(byte[] data, MPPFile file)
		{
			if (file.Pass != null)
			{
				Stream plain = file.Pass.Decrypt(new MemoryStream(data), MPPPassProtection.TYPE_VAR2DATA);
				plain.Position = 0;
				util.IOUtils.readFully(plain, data);
			}
		}
	}

	partial class VarMeta
	{
		internal VarMeta(System.IO.Stream mInputStream, int m_itemSize, MPPFile file)
		{
			Init(mInputStream, m_itemSize);
		}
	}
}
