/*
 * Validates license keys by their character pattern, stores them encrypted in a file under the
 * application's bin folder, and judges a stored license against the connected user count and
 * dates. Start must run first, because it sets Path and LicensePath, which LoadLicense,
 * SaveLicense, DaysPassed and GetLicense all read. MaskKey is a character substitution plus
 * reversal; applying it twice returns the upper-cased key, so a key saved raw by Start and
 * reloaded through the masking GetUnencodedKey matches what ValidateUnencodedKey checked.
 * GetLicense leaves its results in the shared statics Number and MaxUsers, which UsersExcedeed
 * reads later.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Configuration;
using System.Web;
using Microsoft.Win32;
using System.Security;
using System.Text;

namespace Velvario.Web
{
    public class LicenseManagement
    {
        #region Member Vars
        static bool Started = false;
        public const int TrialTotalDays = 30;
        public const int TrialTotalSessions = 10;
        /// <summary>
        /// Stays at Int32.MaxValue, so UsersExcedeed reports false, until GetLicense assigns it for
        /// a Trial or Complete license.
        /// </summary>
        public static int MaxUsers = Int32.MaxValue;
        /// <summary>
        /// The 32-byte key and the 16-byte IV below are shared by every encrypt and decrypt method
        /// here; changing either makes existing License.key files undecryptable.
        /// </summary>
        private static byte[] Key = new byte[] { 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00 };
        private static byte[] IV = new byte[] { 0x00,0x00,0x00, 0x00,0x00,0x00, 0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,0x00,0x00 };
        /// <summary>
        /// The mOne, mTwo and mThree sets are the characters accepted at key positions 2, 6 and 10
        /// for a Complete license.
        /// </summary>
        private static char[] mOne = new char[] { '4','9','7' };
        private static char[] mTwo = new char[] { 'Z','C','U' };
        private static char[] mThree = new char[] {'G','S','R'};

        /// <summary>
        /// These three arrays give the single characters required at positions 2, 6 and 10 for the
        /// Trial, Subscription and Server types.
        /// </summary>
        private static char[] mTry = new char[] {'T','R','Y'};
        private static char[] mSub = new char[] {'S','U','B'};
        private static char[] mSer = new char[] {'S','S','L'};

        private static string Path;
        private static string LicensePath;
        /// <summary>
        /// After GetLicense, holds the license count, or the trial days left for a Trial license;
        /// for a Subscription it holds the validity period in days.
        /// </summary>
        public static int Number;

        public enum LicenseTypes
        {
            NotValid = 0,
            Trial = 1,
            Complete = 2,
            Subscription = 3,
            Server = 4
        }

        /// <summary>
        /// LICENSE_SUBSCRIPTION_EXPIRED and LICENSE_TRIAL_EXPIRED share the value 3, so they
        /// compare equal.
        /// </summary>
        public enum LicenseError
        {
            LICENSE_OK = 0,
            LICENSE_FILE_INVALID = 1,
            LICENSE_DATE_INVALID = 2,
            LICENSE_SUBSCRIPTION_EXPIRED = 3,
            LICENSE_TRIAL_EXPIRED = 3,
            LICENSE_SESSIONS_EXCEDEED = 4,
            LICENSE_INVALID = 5
        }
        #endregion

        #region Methods
        /// <summary>
        /// Records the site root and derives the license file path; the key is saved only when it
        /// is non-empty and ValidateUnencodedKey accepts it. With an empty or rejected key, any
        /// existing license file is left untouched.
        /// </summary>
        public static void Start(string mPath, string mKey)
        {
            Path = mPath;
            LicensePath = Path + @"\bin\License.key";
            if (mKey != "")
                if (LicenseManagement.ValidateUnencodedKey(mKey) != LicenseTypes.NotValid)
                    LicenseManagement.SaveLicense(mKey);
        }

        /// <summary>
        /// Masks the key, then classifies it by the characters at positions 2, 6 and 10. Any
        /// exception, including one from a null key, yields NotValid.
        /// </summary>
        public static LicenseTypes ValidateUnencodedKey(string mKey)
        {
            LicenseTypes ret = LicenseTypes.NotValid;

            // mask the key
            mKey = MaskKey(mKey);

            try
            {
                // Keys shorter than 12 characters stay NotValid; the length is tested before the
                // padding nulls are trimmed.
                if (mKey.Length >= 12)
                {
                    string wSubstringKey, wNSerie = "";

                    // Removes the '\0' padding that MaskKey adds, at either end, since the
                    // reversal in MaskKey can move nulls to the front.
                    mKey = mKey.Trim('\0');
                    // Everything after the 12-character body is the serial, which only a
                    // Subscription parses, as a long.
                    if (mKey.Length - 12 > 0)
                        wNSerie = mKey.Substring(12, mKey.Length - 12);

                    mKey = mKey.Substring(0, 12);
                    // Positions 0, 5 and 11 each carry one digit shifted by ExtractDigitFromChar;
                    // for example, 'D', 'E' and 'F' give "012", which int.Parse accepts as 12.
                    wSubstringKey = "" +
                       LicenseManagement.ExtractDigitFromChar(mKey[0]) +
                       LicenseManagement.ExtractDigitFromChar(mKey[5]) +
                       LicenseManagement.ExtractDigitFromChar(mKey[11]);

                    // A Complete key may use any of three characters at each marker position, so
                    // 27 marker combinations qualify.
                    if ((mKey[2] == (char)mOne[0] || mKey[2] == (char)mOne[1] || mKey[2] == (char)mOne[2]) &&
                        (mKey[6] == (char)mTwo[0] || mKey[6] == (char)mTwo[1] || mKey[6] == (char)mTwo[2]) &&
                        (mKey[10] == (char)mThree[0] || mKey[10] == (char)mThree[1] || mKey[10] == (char)mThree[2]) )
                    {
                        try
                        {
                            // The parsed value is discarded; the call only rejects keys whose
                            // digit positions do not decode to digits.
                            int.Parse(wSubstringKey);
                            ret = LicenseTypes.Complete;
                        }
                        catch
                        {
                            ret = LicenseTypes.NotValid;
                        }
                    }
                    else if (mKey[2] == mTry[0] && mKey[6] == mTry[1] && mKey[10] == mTry[2])
                    {
                        try
                        {
                            // Same digit check as for Complete; a Trial key needs exactly one
                            // character at each marker position.
                            int.Parse(wSubstringKey);
                            ret = LicenseTypes.Trial;
                        }
                        catch
                        {
                            ret = LicenseTypes.NotValid;
                        }
                    }
                    else if (mKey[2] == mSub[0] && mKey[6] == mSub[1] && mKey[10] == mSub[2])
                    {
                        try
                        {
                            int.Parse(wSubstringKey);
                            // The serial must parse as a long, and with no serial it is "", which
                            // fails, so a Subscription key needs at least 13 characters.
                            long.Parse(wNSerie);
                            ret = LicenseTypes.Subscription;
                        }
                        catch
                        {
                            ret = LicenseTypes.NotValid;
                        }
                    }
                    else if (mKey[2] == mSer[0] && mKey[6] == mSer[1] && mKey[10] == mSer[2])
                    {
                        try
                        {
                            // A Server key is accepted on its markers alone; neither its digit
                            // positions nor its serial are checked.
                            ret = LicenseTypes.Server;
                        }
                        catch
                        {
                            ret = LicenseTypes.NotValid;
                        }
                    }
                    else
                        ret = LicenseTypes.NotValid;
                }
            }
            catch
            {
            }
            // Returns NotValid whenever no branch assigned another type.
            return ret;
        }

        /// <summary>
        /// Reverses PackDigitToChar by subtracting 20 from the character code; 'D' (68) becomes '0'
        /// (48). Characters that were not packed give non-digits, which the later int.Parse
        /// rejects.
        /// </summary>
        private static char ExtractDigitFromChar(char mChar)
        {
            char ret = (char)(((mChar.ToString())[0]) - 20);
            return ret;
        }

        /// <summary>
        /// Adds 20 to the character code and upper-cases the result, so '0' to '9' become 'D' to
        /// 'M'.
        /// </summary>
        private static char PackDigitToChar(char mDigit)
        {
            char ret;
            ret = (char)(mDigit + 20);
            ret = (ret.ToString().ToUpper())[0];
            return ret;
        }

        /// <summary>
        /// Encrypts the ASCII bytes of the key with Rijndael using the shared Key and IV;
        /// characters outside ASCII are encoded as '?'. Any failure returns an empty array, and
        /// SaveLicense would then write an empty file.
        /// </summary>
        public static byte[] GenerateEncodedKey(string mKey)
        {
            try
            {
                string InputString = mKey;

                // Turn the input and output strings into byte arrays.
                System.Text.ASCIIEncoding myAsciiEncoder = new System.Text.ASCIIEncoding();

                RijndaelManaged rm = new RijndaelManaged();

                // Create an Encryptor from the Key and IV.
                ICryptoTransform TrEncryptor = rm.CreateEncryptor(Key, IV);

                // Create the streams used for encryption.
                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, TrEncryptor, CryptoStreamMode.Write);

                // Write all data to the crypto stream and flush it.
                byte[] unencryptedArray = myAsciiEncoder.GetBytes(InputString);
                csEncrypt.Write(unencryptedArray, 0, unencryptedArray.Length);
                // FlushFinalBlock writes the final padded block; without it the last partial block
                // would never reach the memory stream.
                csEncrypt.FlushFinalBlock();

                return msEncrypt.ToArray();
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Applies the same transform as GenerateEncodedKey, with the same empty-array result on
        /// failure.
        /// </summary>
        public static byte[] GenerateEncodedKeyP(string mKey)
        {
            try
            {
                string InputString = mKey;

                // Turn the input and output strings into byte arrays.
                System.Text.ASCIIEncoding myAsciiEncoder = new System.Text.ASCIIEncoding();

                RijndaelManaged rm = new RijndaelManaged();

                // Create an Encryptor from the Key and IV.
                ICryptoTransform TrEncryptor = rm.CreateEncryptor(Key, IV);

                // Create the streams used for encryption.
                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, TrEncryptor, CryptoStreamMode.Write);

                // Write all data to the crypto stream and flush it.
                byte[] unencryptedArray = myAsciiEncoder.GetBytes(InputString);
                csEncrypt.Write(unencryptedArray, 0, unencryptedArray.Length);
                csEncrypt.FlushFinalBlock();

                return msEncrypt.ToArray();
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Decrypts the bytes with the shared Key and IV, decodes them as ASCII and returns them
        /// masked; LoadLicense depends on this mask. Failures are rethrown with the method name
        /// prefixed to the message.
        /// </summary>
        public static string GetUnencodedKey(byte[] mEncRegKey)
        {
            string OutputString = "";
            try
            {
                // Turn the input and output strings into byte arrays.
                System.Text.ASCIIEncoding myAsciiEncoder = new System.Text.ASCIIEncoding();

                RijndaelManaged rm = new RijndaelManaged();

                // Create a Decryptor from the Key and IV.
                ICryptoTransform TrEncryptor = rm.CreateDecryptor(Key, IV);

                // Create the streams used for decryption.
                MemoryStream msEncrypt = new MemoryStream(mEncRegKey);
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, TrEncryptor, CryptoStreamMode.Read);

                // Read the decrypted data from the crypto stream.
                byte[] encryptedArray;
                try
                {
                    // The buffer is sized to the ciphertext length, which is never less than the
                    // plaintext length; unfilled bytes stay zero and decode to '\0' characters,
                    // which MaskKey keeps and callers trim.
                    encryptedArray = new byte[mEncRegKey.Length];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length);
                }
                catch
                {
                    // If the first read throws, a buffer of half the ciphertext length is
                    // allocated and half of that buffer is requested.
                    encryptedArray = new byte[mEncRegKey.Length / 2];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length / 2);
                }
                OutputString = myAsciiEncoder.GetString(encryptedArray);
            }
            catch (Exception err)
            {
                throw (new Exception("HPV.LicenseManagement.GetUnencodedKey:" + err.Message));
            }
            // The decrypted string is masked here, so a raw key saved by SaveLicense comes back in
            // the masked form that GetLicense expects.
            return LicenseManagement.MaskKey(OutputString);
        }

        /// <summary>
        /// Performs the same decryption as GetUnencodedKey but returns the text unmasked, including
        /// any trailing '\0' characters.
        /// </summary>
        public static string GetUnencodedKeyNoMask(byte[] mEncRegKey)
        {
            string OutputString = "";
            try
            {
                // Turn the input and output strings into byte arrays.
                System.Text.ASCIIEncoding myAsciiEncoder = new System.Text.ASCIIEncoding();

                RijndaelManaged rm = new RijndaelManaged();

                // Create a Decryptor from the Key and IV.
                ICryptoTransform TrEncryptor = rm.CreateDecryptor(Key, IV);

                // Create the streams used for decryption.
                MemoryStream msEncrypt = new MemoryStream(mEncRegKey);
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, TrEncryptor, CryptoStreamMode.Read);

                // Read the decrypted data from the crypto stream.
                byte[] encryptedArray;
                try
                {
                    encryptedArray = new byte[mEncRegKey.Length];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length);
                }
                catch
                {
                    encryptedArray = new byte[mEncRegKey.Length / 2];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length / 2);
                }
                OutputString = myAsciiEncoder.GetString(encryptedArray);
            }
            catch (Exception err)
            {
                throw (new Exception("HPV.LicenseManagement.GetUnencodedKey:" + err.Message));
            }
            return OutputString;
        }

        /// <summary>
        /// Performs the same decryption as GetUnencodedKeyNoMask, also unmasked; its error message
        /// carries the GetUnencodedKey prefix.
        /// </summary>
        public static string GetUnencodedKeyP(byte[] mEncRegKey)
        {
            string OutputString = "";
            try
            {
                // Turn the input and output strings into byte arrays.
                System.Text.ASCIIEncoding myAsciiEncoder = new System.Text.ASCIIEncoding();

                RijndaelManaged rm = new RijndaelManaged();

                // Create a Decryptor from the Key and IV.
                ICryptoTransform TrEncryptor = rm.CreateDecryptor(Key, IV);

                // Create the streams used for decryption.
                MemoryStream msEncrypt = new MemoryStream(mEncRegKey);
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, TrEncryptor, CryptoStreamMode.Read);

                // Read the decrypted data from the crypto stream.
                byte[] encryptedArray;
                try
                {
                    encryptedArray = new byte[mEncRegKey.Length];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length);
                }
                catch
                {
                    encryptedArray = new byte[mEncRegKey.Length / 2];
                    csEncrypt.Read(encryptedArray, 0, encryptedArray.Length / 2);
                }
                OutputString = myAsciiEncoder.GetString(encryptedArray);
            }
            catch (Exception err)
            {
                throw (new Exception("HPV.LicenseManagement.GetUnencodedKey:" + err.Message));
            }
            return OutputString;
        }

        /// <summary>
        /// Writes two hex characters per byte, high nibble first; byte 171 gives digits 10 (171 /
        /// 16) and 11 (171 % 16). The result is always twice the array length.
        /// </summary>
        public static string ByteArrayToString(byte[] array)
        {
            string ret = "";
            for (int i = 0; i < array.Length; i++)
                ret += "" + print.ToHexaDigit(array[i] / 16) + print.ToHexaDigit(array[i] % 16);
            return ret;
        }

        /// <summary>
        /// Reverses ByteArrayToString, reading two characters per byte; an odd final character is
        /// ignored because the length is halved.
        /// </summary>
        public static byte[] StringToByteArray(string str)
        {
            int wnum = 0;
            int i = 0;
            try
            {
                // A null string throws before the try block's catch can build its message from
                // str, so that case surfaces as a NullReferenceException from the catch.
                byte[] wArray = new byte[str.Length / 2];
                for (i = 0; i < wArray.Length; i++)
                {
                    wnum = 16 * print.ToDecimalDigit(str[2 * i]) + print.ToDecimalDigit(str[2 * i + 1]);
                    wArray[i] = Convert.ToByte(wnum);
                }
                return wArray;
            }
            catch (Exception err)
            {
                throw (new System.Exception("HPV.LicenseManagement.StringToByteArray:" + err.Message +
                    "(hexa=" + str.Substring(2 * i, 2) + ", index=" + i.ToString() + ", number=" + wnum.ToString() + ")"));
            }
        }

        /// <summary>
        /// Replaces one character by rebuilding the string; "ABC" with index 1 and 'X' gives "AXC".
        /// A negative or out-of-range index leaves the string unchanged.
        /// </summary>
        private static void ReplaceChar(ref string mSrc, int mIndex, char mChar)
        {
            if (mIndex >= 0)
            {
                if (mIndex > mSrc.Length - 1) return;
                if (mIndex == 0) mSrc = mChar + mSrc.Substring(1);
                else
                    if (mIndex == (mSrc.Length - 1)) mSrc = mSrc.Substring(0, mSrc.Length - 1) + mChar;
                    else mSrc = mSrc.Substring(0, mIndex) + mChar + mSrc.Substring(mIndex + 1);
            }
        }

        /// <summary>
        /// Reads the whole License.key file and returns its decrypted, masked contents; a missing
        /// file or an undecryptable one throws to the caller.
        /// </summary>
        private static string LoadLicense()
        {
            FileInfo lFile = new FileInfo(LicensePath);
            FileStream lFileStream = new FileStream(lFile.FullName, FileMode.Open, FileAccess.Read);
            byte[] lLicense = new byte[lFileStream.Length];
            lFileStream.Read(lLicense, 0, lLicense.Length);
            lFileStream.Close();
            // The result may still carry '\0' characters, which GetLicense trims.
            return LicenseManagement.GetUnencodedKey(lLicense);
        }

        /// <summary>
        /// Overwrites or creates License.key with the encrypted, unmasked key; the key is not
        /// validated here, so Start is the only validating path shown.
        /// </summary>
        public static void SaveLicense(string mKey)
        {
            FileInfo wFile = new FileInfo(LicensePath);
            byte[] wEncrypted = GenerateEncodedKey(mKey);
            FileStream wFileStream = new FileStream(wFile.FullName, FileMode.Create, FileAccess.ReadWrite);
            wFileStream.Write(wEncrypted, 0, wEncrypted.Length);
            wFileStream.Close();
        }

        /// <summary>
        /// Saves the value to the License_Key entry of the site's web configuration, but only when
        /// the appSettings section exists and the current value is non-empty.
        /// </summary>
        public static void UpdateConfig(string strValue)
        {
            string config = "License_Key";
            System.Configuration.Configuration configuration = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");

            // Handle for the application settings element
            System.Configuration.AppSettingsSection appSettings = (System.Configuration.AppSettingsSection)configuration.GetSection("appSettings");


            if (appSettings != null && appSettings.Settings[config].Value != string.Empty)
            {
                appSettings.Settings[config].Value = strValue;
                configuration.Save();
            }

        }

        /// <summary>
        /// Returns days left of the TrialTotalDays period, and 0 once the period is used up; 12
        /// days passed gives 30 - 12 = 18.
        /// </summary>
        public static int TrialDaysLeft()
        {
            // Retorna 0 si la licencia esta vencida
            int wresp = 0;
            int days = DaysPassed();
            if (days < TrialTotalDays)
                wresp = TrialTotalDays - days;
            return wresp;
        }

        /// <summary>
        /// Counts whole calendar days from the creation date of a file in the bin folder to today;
        /// the time of day is dropped, so a file created late yesterday counts as 1 day.
        /// </summary>
        public static int DaysPassed()
        {
            // Stays Int32.MaxValue when the file's creation time is not before now, which
            // TrialDaysLeft turns into 0 days left.
            int days = Int32.MaxValue;
            FileInfo wFile = new FileInfo(Path + "\\bin\\Velvario.ZENBETRO.dll");
            if (wFile.CreationTime < DateTime.Now)
            {
                DateTime d1 = DateTime.Today;
                DateTime d2 = wFile.CreationTime;
                days = d1.Subtract(
                        new System.DateTime(d2.Year, wFile.CreationTime.Month,
                            wFile.CreationTime.Day)).Days;
            }
            return days;
        }

        /// <summary>
        /// Loads the saved key, classifies it and applies the per-type limits, setting Number and
        /// MaxUsers as side effects. Every failure path returns NotValid with an error code; a
        /// missing file returns LICENSE_FILE_INVALID before Global.Users is read.
        /// </summary>
        public static LicenseTypes GetLicense(out LicenseError mError)
        {
            LicenseTypes wLicType = LicenseTypes.NotValid;
            mError = LicenseError.LICENSE_OK;

            try
            {
                //Determina Usuarios Conectados y descuenta de la clave
                FileInfo wFile = new FileInfo(LicensePath);
                if (wFile.Exists == false)
                {
                    mError = LicenseError.LICENSE_FILE_INVALID;
                    wLicType = LicenseTypes.NotValid;
                    return wLicType;
                }
                else
                {
                    FileAttributes WFileAttributes = wFile.Attributes;
                    if ((WFileAttributes | FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        wFile.Attributes ^= FileAttributes.ReadOnly;
                }

                // Global.Users.Count is the current session count compared against the limits
                // below.
                int wUsers = Global.Users.Count;
                // LoadLicense returns the key masked; it is trimmed here so that positions 0, 5
                // and 11 land on the key body.
                string wKeyCad = LoadLicense().Trim('\0');

                // Masking again undoes the load mask, and ValidateUnencodedKey masks once more, so
                // validation sees the same form Start validated when the key was saved.
                LicenseTypes wLicensetype = LicenseManagement.ValidateUnencodedKey(LicenseManagement.MaskKey(wKeyCad));

                // Numero de Licencias o dias restantes (suscripcion) 
                string wNumber = "" +
                   LicenseManagement.ExtractDigitFromChar(wKeyCad[0]) +
                   LicenseManagement.ExtractDigitFromChar(wKeyCad[5]) +
                   LicenseManagement.ExtractDigitFromChar(wKeyCad[11]);

                // A key with fewer than 12 characters throws at the indexing above, and bad digits
                // throw here; both land in the catch as LICENSE_FILE_INVALID.
                Number = int.Parse(wNumber);      // Cantidad de licencias
                wLicType = wLicensetype;

                switch (wLicensetype)
                {
                    case LicenseTypes.Trial: // Prueba gratis

                        // The trial's digit value becomes the user cap for UsersExcedeed, but the
                        // session check below uses TrialTotalSessions instead.
                        MaxUsers = Number;
                        int wNumberDaysLeft = LicenseManagement.TrialDaysLeft();

                        // From here Number reports trial days left rather than the license count.
                        Number = wNumberDaysLeft;

                        //cuantos dias le restan
                        if (wNumberDaysLeft <= 0)
                        {
                            mError = LicenseError.LICENSE_SUBSCRIPTION_EXPIRED;
                            wLicType = LicenseTypes.NotValid;
                        }
                        // Runs after the expiry check, so when both fail the error reported is
                        // LICENSE_SESSIONS_EXCEDEED.
                        if (wUsers >= TrialTotalSessions)
                        {
                            mError = LicenseError.LICENSE_SESSIONS_EXCEDEED;
                            wLicType = LicenseTypes.NotValid;
                        }
                        break;

                    case LicenseTypes.Complete:

                        // With a Complete license the count is reached at equality: 5 licenses and
                        // 5 users already connected fails, although UsersExcedeed uses a strict
                        // comparison.
                        MaxUsers = Number;

                        if (wUsers >= Number)
                        {
                            mError = LicenseError.LICENSE_SESSIONS_EXCEDEED;
                            wLicType = LicenseTypes.NotValid;
                        }
                        break;

                    case LicenseTypes.Subscription:

                        // The three digits give the subscription length in days, and the serial
                        // holds the start date as DateTime ticks.
                        int lDays = Number;         //cuantos dias tiene su vigencia
                        // Without a serial the start stays at DateTime.MaxValue, so the check
                        // below always reports LICENSE_DATE_INVALID.
                        DateTime lDateSubs = DateTime.MaxValue;
                        if (wKeyCad.Length - 12 > 0)
                        {
                            string wNSerie = wKeyCad.Substring(12, wKeyCad.Length - 12);
                            long wSerie = long.Parse(wNSerie);
                            lDateSubs = new DateTime(wSerie);
                        }

                        // A start date still in the future makes the license invalid.
                        if (DateTime.Now < lDateSubs)
                        {
                            mError = LicenseError.LICENSE_DATE_INVALID;
                            wLicType = LicenseTypes.NotValid;
                            break;
                        }

                        DateTime wDateActual = DateTime.Now;
                        TimeSpan wDiff = wDateActual.Subtract(lDateSubs);
                        int wDifDay = wDiff.Days;

                        // Whole elapsed days are compared with the length; 30 days with a start 45
                        // days ago gives 45 >= 30, so the subscription has expired.
                        if (wDifDay >= lDays)
                        {
                            mError = LicenseError.LICENSE_SUBSCRIPTION_EXPIRED;
                            wLicType = LicenseTypes.NotValid;
                        }
                        break;

                    // A Server license sets no limits here, so MaxUsers keeps its previous value.
                    case LicenseTypes.Server:
                        break;

                    default:

                        mError = LicenseError.LICENSE_INVALID;
                        wLicType = LicenseTypes.NotValid;
                        break;
                }
            }
            catch
            {
                // Any exception, from reading, decrypting, indexing or parsing, is reported as
                // LICENSE_FILE_INVALID.
                mError = LicenseError.LICENSE_FILE_INVALID;
                wLicType = LicenseTypes.NotValid;
            }

            return wLicType;
        }

        /// <summary>
        /// Reports true only when connected users strictly exceed MaxUsers.
        /// </summary>
        public static bool UsersExcedeed()
        {
            bool wUsersExcedeed = false;
            if (Global.Users.Count > MaxUsers)
                wUsersExcedeed = true;
            return wUsersExcedeed;
        }

        /// <summary>
        /// Lower-cases the key, maps each letter or digit through a 36-character table, reverses
        /// the order, upper-cases the result and pads it with '\0' to 16 characters; longer keys
        /// are not truncated. The mapping is its own inverse: 'a' and 'd' swap, 'z' and 'o' swap,
        /// '0' and 'n' swap.
        /// </summary>
        public static string MaskKey(string mkey)
        {
            int numc = 36;
            char[] mc = mkey.ToLower().ToCharArray();
            char[] ret = new char[mc.Length];
            char[] m = new char[numc];
            int ind = 0;
            // Builds the table 'e'..'z' (indices 0-21), then '0'..'9' (22-31), then 'a'..'d'
            // (32-35).
            for (char c = 'e'; c <= 'z'; c++)
            {
                m[ind] = c;
                ind++;
            }
            for (char c = '0'; c <= '9'; c++)
            {
                m[ind] = c;
                ind++;
            }
            for (char c = 'a'; c <= 'd'; c++)
            {
                m[ind] = c;
                ind++;
            }
            ind = 0;
            int d;
            // Walks from the last character, so the output is the reverse of the input; a letter
            // at offset k maps to index 35 - k, and a digit j maps to index 9 - j.
            for (int i = mc.Length - 1; i >= 0; i--)
            {
                if (mc[i] >= 'a' && mc[i] <= 'z')
                    d = numc - 1 - ((int)mc[i] - (int)'a');
                else
                    if (mc[i] >= '0' && mc[i] <= '9')
                        d = numc - 1 - ((int)mc[i] - (int)'0' + 26);
                    else
                        d = -1;
                if (d != -1)
                    ret[ind] = m[d];
                else
                    ret[ind] = mc[i];

                ind++;
            }
            string wresp;
            wresp = new string(ret);
            // The padding keeps at least 16 characters, and callers trim the '\0' before reading
            // positions.
            return wresp.ToUpper().PadRight(16, '\0');
        }
        #endregion
    }
}
