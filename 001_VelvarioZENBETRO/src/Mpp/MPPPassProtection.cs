/*
 * Works out whether a project file is password-protected from flag bits and stored records, checks
 * a supplied password, and then decrypts data for the rest of the reader. On the non-MPP14 path,
 * the password's UTF-16 bytes are hashed with SHA-1 over 10,000 rounds, salted, and compared with
 * a stored verifier; a match enables RC4 decryption of byte buffers. On the MPP14 path, the check
 * is passed to MPP14Crypt, seeded from the Props14 header. Stream decryption then needs INDEX
 * filled through SetIndexGroup and SetIndexType before Decrypt(Stream) is called. UseXorKey
 * switches buffer decryption to a one-byte XOR instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Velvario.ZENBETRO.poifs.filesystem;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
	[Serializable]
	public class MPPPassProtection
	{
		private bool _IsPassProtected = false;
		private bool _IsWriteReserved= false;
		private string _PassProtected=null;
		
		public static byte[] GROUP_SUMMARYINFORMATION =  new byte[]{0x00,0x00,0x00,0x00,0xa1,0xea,0x68,0x04};
		public static byte[] GROUP_DOCUMENTSUMMARYINFORMATION = new byte[] { 0x00, 0x00, 0x00, 0x00, 0xd8,0x7f,0x6a,0x29 };
				
		public const byte TYPE_FIXEDDATA = 0x01;
		public const byte TYPE_VAR2DATA = 0x03;

		public const byte GROUP_CLEAR = 0x00;
		public const byte GROUP_TASK = 0x14;
		public const byte GROUP_RESOURCE = 0x15;
		public const byte GROUP_CALENDAR = 0x16;
		public const byte GROUP_ASSIGNMENT = 0x17;
		public const byte GROUP_VIEW = 0x23;
		public const byte GROUP_TABLE = 0x24;
		public const byte GROUP_FILTER = 0x26;
		public const byte GROUP_GROUPING = 0xA2;

		/// <summary>
		/// Holds the UTF-16 bytes of the supplied password, set only on the non-MPP14 path when
		/// protected data exists; Key is derived from it.
		/// </summary>
		private byte[] mPassHash =null;
		private byte[] mDecryptHash =null;
		
		/// <summary>
		/// Excluded from serialization; created only when an MPP14 file is opened with a non-empty
		/// password.
		/// </summary>
		[NonSerialized]
		private MPP14Crypt Crypt14 = null;
		private bool _IsMPP14 = false;

		private byte[] DecryptHash
		{
			get
			{
				return (mDecryptHash == null) ? mDecryptHash : mDecryptHash;
			}
		}

		internal bool IsPasswordProtected
		{
			get
			{
				return _IsPassProtected;
			}
		}

		internal string PasswordProtection
		{
			get
			{
				return _PassProtected;
			}
		}

		/// <summary>
		/// Bit 0 of PasswordFlag marks password protection and bit 1 marks write reservation, and
		/// each counts only when its data array is non-null.
		/// </summary>
		internal MPPPassProtection(int PasswordFlag, byte[] PassProtectedData, byte[] WriteReservation, string Password,DirectoryEntry root,bool isMPP14)
		{
			_IsPassProtected = ((PasswordFlag & 0x0001) != 0 && PassProtectedData != null);
			_IsWriteReserved = ((PasswordFlag & 0x0002) != 0 && WriteReservation != null);
			_IsMPP14 = isMPP14;

			// When a non-MPP14 file has only a write reservation and CheckSP1 returns false, the
			// reservation record is checked as the password record instead.
			if (!_IsPassProtected && _IsWriteReserved && !_IsMPP14)
			{
				if(!CheckSP1(root))
				{
					_IsPassProtected = _IsWriteReserved;
					PassProtectedData = WriteReservation;
				}
			}


			if(!_IsMPP14)
			{ 
				if (string.Empty != Password && PassProtectedData != null)
				{
					UnicodeEncoding ue = new UnicodeEncoding();
					mPassHash = ue.GetBytes(Password);
					byte[] xorPassword = new byte[16];

					// The record holds a 16-byte salt followed by a 20-byte SHA-1 verifier, so at
					// least 36 bytes are required.
					Buffer.BlockCopy(PassProtectedData, 0, xorPassword, 0, 16);

					byte[] passKey = new byte[20];
					Buffer.BlockCopy(PassProtectedData, 16, passKey, 0, 20);
					byte[] decodeHash = Decode(mPassHash);
					SHA1Managed managed = new SHA1Managed();

					// The verifier is SHA-1 over the salt followed by the 10,000-round hash of the
					// password.
					byte[] mProtectionKeyCaptrue = managed.ComputeHash(ConcatArrays(xorPassword, decodeHash));

					bool compare = EqualArrays(mProtectionKeyCaptrue, passKey);

					if (compare)
					{
						_PassProtected = Password;
						byte[] ProtKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
						// Running Decrypt on a throwaway 12-byte buffer goes through the RC4
						// branch, which computes and caches Key; the buffer itself is discarded.
						Decrypt(ProtKey);
					}
					else
					{
						// A wrong password leaves an empty string, while null remains when no
						// check ran.
						_PassProtected = "";
					}

				}

			}
			else if (string.Empty != Password)
			{
				// The Props14 header provides the random data that MPP14Crypt checks the password
				// against; on a mismatch _PassProtected stays null.
				Props14 props14 = new Props14(new DocumentInputStream(((DocumentEntry)root.getEntry("Props14"))));
				byte[] sRandomData = props14.getXMLheader();

				Crypt14 = new MPP14Crypt();

				bool compare = Crypt14.DecryptInit(Encoding.Unicode.GetBytes(Password), sRandomData);
				if (compare)
				{
					_PassProtected = Password;
				}
			}
			else
			{
				_PassProtected = "";
			}
		}

		/// <summary>
		/// Reads the byte at offset 3 of Var2Data under "   112"/TBkndOutlCode and returns true
		/// when it is zero or when the stream is shorter than 4 bytes.
		/// </summary>
		private bool CheckSP1(DirectoryEntry root)
		{
			bool isSP1 = true;
			DirectoryEntry sumInfo = ((DirectoryEntry)root.getEntry("   112"));
			DirectoryEntry TBkndOutlCode = ((DirectoryEntry)sumInfo.getEntry("TBkndOutlCode"));
			DocumentInputStream Var2Data = new DocumentInputStream(((DocumentEntry)TBkndOutlCode.getEntry("Var2Data")));

			if (Var2Data.Length >= 4)
			{
				int mBufferValue = 0x0000;
				Var2Data.Seek(3, SeekOrigin.Begin);
				mBufferValue = Var2Data.ReadByte();

				isSP1 = (mBufferValue == 0x00);
			}

			return isSP1;
		}

		/// <summary>
		/// Throws on either null, returns false on a length difference, and stops at the first
		/// differing byte.
		/// </summary>
		public bool EqualArrays(byte[] mA, byte[] mB)
		{
			if (mA == null)
				throw new ArgumentNullException("A");

			if (mB == null)
				throw new ArgumentNullException("B");

			if (mA.Length != mB.Length)
				return false;

			for (int i = 0; i < mA.Length; i++)
				if (mA[i] != mB[i]) return false;

			return true;
		}

		/// <summary>
		/// A 16-byte salt joined with a 20-byte hash gives a new 36-byte array, with mA first.
		/// </summary>
		protected byte[] ConcatArrays(byte[] mA, byte[] mB)
		{
			byte[] pasword = new byte[mA.Length + mB.Length];
			Array.Copy(mA, 0, pasword, 0, mA.Length);
			Array.Copy(mB, 0, pasword, mA.Length, mB.Length);
			return pasword;
		}

		/// <summary>
		/// After an initial SHA-1, each of the 10,000 rounds hashes a 4-byte little-endian counter
		/// prepended to the previous 20-byte hash; for round 300 the counter is 2C 01 00 00.
		/// </summary>
		protected byte[] Decode(byte[] mPasstHash)
		{
			SHA1Managed managed = new SHA1Managed();
			byte[] decodedHash = managed.ComputeHash(mPasstHash);
			byte[] iterator = new byte[4];

			for (int i = 0; i <= 9999; i++)
			{
				iterator[0] = (byte)(i % 0x0100);
				iterator[1] = (byte)(i / 0x0100);
				iterator[2] = 0x00;
				iterator[3] = 0x00;
				decodedHash = managed.ComputeHash(ConcatArrays(iterator, decodedHash));
			}

			return decodedHash;
		}

		private byte[] mKey = null;
		/// <summary>
		/// The RC4 key is derived once from the SHA-1 of the iterated password hash and is reused
		/// for every buffer. It depends on mPassHash, which is set only when a password was
		/// supplied. As the default RC4 key of the base cryptographic provider, it holds the first
		/// 40 bits of the hash followed by 88 zero bits.
		/// </summary>
		public byte[] Key
		{
			get
			{
				if (mKey == null)
				{
					byte[] hash = new SHA1Managed().ComputeHash(Decode(mPassHash));
					mKey = new byte[16];
					Array.Copy(hash, mKey, 5);
				}
				return mKey;
			}
		}

		/// <summary>RC4 over the buffer, in place, starting from a fresh key state.</summary>
		private static void RC4(byte[] key, byte[] data)
		{
			// The state is rebuilt on every call, so each buffer starts at the beginning of the
			// keystream, and running it twice with the same key restores the input.
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
				s[i] = (byte)i;
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + s[i] + key[i % key.Length]) & 0xFF;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
			}
			for (int n = 0, i = 0, j = 0; n < data.Length; n++)
			{
				i = (i + 1) & 0xFF;
				j = (j + s[i]) & 0xFF;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
				data[n] ^= s[(s[i] + s[j]) & 0xFF];
			}
		}

		/// <summary>
		/// Set only by UseXorKey, and it takes precedence over RC4 in Decrypt(byte[]).
		/// </summary>
		private bool _IsXor = false;
		private byte _XorKey = 0;

		/// <summary>
		/// Files of Project 2000-2003 with a password keep their fixed data XOR-ed with one byte;
		/// the password was checked against the one stored in the file.
		/// </summary>
		internal void UseXorKey(byte key, string password)
		{
			_IsPassProtected = true;
			_IsXor = true;
			_XorKey = key;
			_PassProtected = password;
		}

		/// <summary>
		/// Passed to Crypt14.Decrypt: byte 4 is the group, byte 6 the type, and byte 5 is varied by
		/// the search loop; a zero group makes Decrypt(Stream) return its input as is.
		/// </summary>
		byte[] INDEX = new byte[8];
		byte INDEX_GROUP = 0x04;
		byte INDEX_TYPE = 0x06;

		/// <summary>
		/// Tries group bytes 1 to 254, parses Var2Data with each, and shows every value that parses
		/// without throwing; other entry names throw and are swallowed, and INDEX is left with
		/// group 0xFE.
		/// </summary>
		public void GetIndexGroup(MPPFile file,Object dir,string entry,Object vm,Object fm,int size)
		{

			for (byte i = 0x01; i < 0xff; i++)
			{
				try
				{
					SetIndexGroup(i);

					switch (entry)
					{
						case "Var2Data":
							{
								Var2Data Var2 = new Var2Data((VarMeta)vm, new DocumentInputStream((DocumentEntry)((DirectoryEntry)dir).getEntry("Var2Data")), file);
								break;
							}
						default:
							{
								throw new Exception();
							}
					}

					MessageBox.Show("0x" + i.ToString("X2"));
				}
				catch
				{

				}
			}

		}

		/// <summary>
		/// Walks bytes 4, 6 and 5 over 0 to 254 each, about 16.6 million decrypts, and reports
		/// those whose output bytes 2 and 3 both equal result.
		/// </summary>
		public void GetIndexGroup(byte[] data, byte result)
		{
			for (byte i = 0x00; i < 0xff; i++)
			{
				SetIndexGroup(i);
				for (byte ii = 0x00; ii < 0xff; ii++)
				{
					SetIndexType(ii);

					for (byte iii = 0x00; iii < 0xff; iii++)
					{
						INDEX[5] = iii;
						byte[] m = Crypt14.Decrypt(data, INDEX);

						if (m[2] == result && m[3] == result)
						{
							MessageBox.Show("0x" + i.ToString("X2") + " - 0x" + ii.ToString("X2") + " - 0x" + iii.ToString("X2"));
						}
					}
				}
			}

			MessageBox.Show("done");

		}

		private byte GetIndexGroup()
		{
			return INDEX[INDEX_GROUP];
		}

		/// <summary>
		/// Clears every INDEX byte first, so the type has to be set after the group; the array
		/// overload copies without clearing.
		/// </summary>
		public void SetIndexGroup(byte index)
		{
			Array.Clear(INDEX, 0, INDEX.Length);
			INDEX[INDEX_GROUP] = index;
		}

		public void SetIndexGroup(byte[] index)
		{
			index.CopyTo(INDEX, 0);
		}

		public void SetIndexType(byte type)
		{
			INDEX[INDEX_TYPE] = type;
		}

		public Stream Decrypt(Stream mInput)
		{

			if (GetIndexGroup() != 0x00)
			{
				return this.Decrypt(mInput, INDEX);
			}

			return mInput;
		}
		/// <summary>
		/// The type is written only when a non-zero group is already set.
		/// </summary>
		public Stream Decrypt(Stream mInput, byte Type)
		{

			if (GetIndexGroup() != 0x00)
			{
				SetIndexType(Type);
				return this.Decrypt(mInput, INDEX);
			}

			return mInput;
		}

		private void PrintIndex(byte[] index)
		{
			for (int i = 0; i < index.Length; i++)
			{
			}
		}

		/// <summary>
		/// For protected MPP14 data, the stream holds a 4-byte plain length, 4 skipped bytes, and
		/// then ciphertext; with length 100 and 112 decrypted bytes, the first 100 are kept. Other
		/// streams come back unchanged and are not rewound.
		/// </summary>
		private Stream Decrypt(Stream mInput,byte[] mIndex)
		{
			if (IsPasswordProtected && _IsMPP14)
			{
				mInput.Seek(0, SeekOrigin.Begin);
				byte[] mRLE = new byte[4];

				mInput.Read(mRLE, 0, 4);
				int RLE = MPPUtility.getInt(mRLE);
				mInput.Read(mRLE, 0, 4);//jumps 4 bytes

				byte[] mBuffer = new byte[mInput.Length - mInput.Position];
				mInput.Read(mBuffer, 0, mBuffer.Length);
				byte[] plain = Crypt14.Decrypt(mBuffer, mIndex);
				if (RLE < 0 || plain == null || RLE > plain.Length)
					throw new InvalidDataException("Invalid decrypted stream length: " + RLE);
				byte[] decrypted = new byte[RLE];
				Array.Copy(plain, decrypted, decrypted.Length);
				mInput = new MemoryStream(decrypted);
			}

			return mInput;	
		}

		/// <summary>
		/// Works in place; protected MPP14 buffers are left untouched here.
		/// </summary>
		public void Decrypt(byte[] mBuffer)
		{
			if (IsPasswordProtected && _IsXor)
			{
				for (int i = 0; i < mBuffer.Length; i++)
					mBuffer[i] ^= _XorKey;
			}
			else if (IsPasswordProtected && !_IsMPP14)
			{
				// This decrypts in place; each call is a complete message.
				RC4(Key, mBuffer);
			}
		}

		/// <summary>
		/// Inverting a byte and then XOR-ing it with 1 equals XOR with 0xFE: 0x41 becomes 0xBE and
		/// then 0xBF.
		/// </summary>
		public void DecryptXor(byte[] mBuffer)
		{
			if (IsPasswordProtected && !_IsXor)
			{
				for (int i = 0; i < mBuffer.Length; i++)
				{
					mBuffer[i] = (byte)~mBuffer[i];
					mBuffer[i] = (byte)(mBuffer[i] ^ 0x01);
				}
			}

		}

	}
}
