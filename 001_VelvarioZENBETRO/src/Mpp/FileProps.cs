using System;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The password entries of a project file's root properties ("Props", "Props9", "Props12" or
    /// "Props14", after the format that CompObj names): the password flag (bit 0x0001 a read
    /// password, bit 0x0002 a write reservation), the protection and write-reservation data and
    /// the encryption code.
    /// </summary>
    internal class FileProps
    {
        internal const int PASSWORD_FLAG = 0x35400000;
        internal const int PROTECTION_PASSWORD_HASH = 0x35400004;
        internal const int WRITE_RESERVATION_PASSWORD_HASH = 0x35400005;
        internal const int ENCRYPTION_CODE = 0x35400007;

        internal int PasswordFlag;
        internal byte[] PassProtectedData;
        internal byte[] WriteReservationData;
        internal int EncryptionCode;

        internal FileProps(DirectoryEntry root, string fileFormat)
        {
            Props props;
            if (fileFormat.EndsWith("8"))
                props = new Props8(new DocumentInputStream((DocumentEntry)root.getEntry("Props")));
            else if (fileFormat.EndsWith("9"))
                props = new Props9(new DocumentInputStream((DocumentEntry)root.getEntry("Props9")));
            else if (fileFormat.EndsWith("12"))
                props = new Props12(new DocumentInputStream((DocumentEntry)root.getEntry("Props12")));
            else
                props = new Props14(new DocumentInputStream((DocumentEntry)root.getEntry("Props14")));

            byte[] flag = (byte[])props.m_map[PASSWORD_FLAG];
            PasswordFlag = (flag == null || flag.Length == 0) ? 0 : flag[0];
            PassProtectedData = (byte[])props.m_map[PROTECTION_PASSWORD_HASH];
            WriteReservationData = (byte[])props.m_map[WRITE_RESERVATION_PASSWORD_HASH];
            byte[] code = (byte[])props.m_map[ENCRYPTION_CODE];
            EncryptionCode = (code == null || code.Length == 0) ? 0 : code[0];
        }
    }
}
