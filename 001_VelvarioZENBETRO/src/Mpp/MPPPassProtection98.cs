using System;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The password of a file saved by Project 98 to 2003: the characters of the password are
    /// kept at fixed even positions of the protection data, which is XOR-ed with the complement of
    /// the encryption code. The ten positions were read from the sample files ("password" and
    /// "password1", each ended by a zero); a longer password is not found in this form.
    /// </summary>
    internal class MPPPassProtection98
    {
        private static readonly int[] PASSWORD_MASK = { 60, 30, 48, 2, 6, 14, 8, 22, 44, 36 };

        private readonly bool m_isProtected;
        private readonly byte[] m_data;

        internal MPPPassProtection98(int passwordFlag, byte[] passProtectedData, byte[] writeReservationData)
        {
            m_data = passProtectedData;
            m_isProtected = (passwordFlag & 0x0001) != 0 && passProtectedData != null;
        }

        internal bool IsPasswordProtected
        {
            get { return m_isProtected; }
        }

        /// <summary>The password stored in the data, or null when the data holds none in this form.</summary>
        internal string StoredPassword(int encryptionCode)
        {
            if (m_data == null || m_data.Length < 62)
                return null;
            StringBuilder password = new StringBuilder();
            foreach (int index in PASSWORD_MASK)
            {
                char c = (char)(m_data[index] ^ (byte)~encryptionCode);
                if (c == 0)
                    break;
                password.Append(c);
            }
            return password.ToString();
        }

        internal bool Matches(string password, int encryptionCode)
        {
            string stored = StoredPassword(encryptionCode);
            return !string.IsNullOrEmpty(stored) && stored == password;
        }
    }
}
