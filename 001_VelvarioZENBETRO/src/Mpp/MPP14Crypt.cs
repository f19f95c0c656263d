using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The password encryption of files saved by Project 2010 and later. The XML header of the
    /// Props14 stream describes it in the "agile" form of the Office encryption: a key data salt
    /// and block size, and a password key encryptor (salt, spin count, hash and cipher) holding
    /// the verifier and the encrypted key. DecryptInit checks the password and keeps the key;
    /// Decrypt then decrypts a stream, whose initialisation vector is hashed from the key data
    /// salt and the 8-byte index of the stream.
    /// </summary>
    internal class MPP14Crypt
    {
        /// <summary>
        /// Appended to the spun password hash by Derive, one per purpose, so the verifier input,
        /// verifier value and key are each decrypted with a different key.
        /// </summary>
        private static readonly byte[] BLOCK_VERIFIER_INPUT = { 0xfe, 0xa7, 0xd2, 0x76, 0x3b, 0x4b, 0x9e, 0x79 };
        private static readonly byte[] BLOCK_VERIFIER_VALUE = { 0xd7, 0xaa, 0x0f, 0x6d, 0x30, 0x61, 0x34, 0x4e };
        private static readonly byte[] BLOCK_KEY = { 0x14, 0x6e, 0x0b, 0xe7, 0xab, 0xac, 0xd0, 0xd6 };

        /// <summary>
        /// Set only by a successful DecryptInit, and Decrypt needs it. The key data fields below
        /// are taken from the header even when the password check then fails.
        /// </summary>
        private byte[] m_key;
        private byte[] m_keyDataSalt;
        private int m_blockSize = 16;
        private string m_hashAlgorithm = "SHA1";
        private string m_cipherChaining = "ChainingModeCBC";

        /// <summary>True when the password opens the file; the key is then kept for Decrypt.</summary>
        internal bool DecryptInit(byte[] password, byte[] xmlHeader)
        {
            if (xmlHeader == null)
                return false;
            string text = Encoding.UTF8.GetString(xmlHeader);
            // Bytes before "<?xml" and after the last '>' are cut off before parsing.
            int start = text.IndexOf("<?xml", StringComparison.Ordinal);
            if (start < 0)
                return false;
            int end = text.LastIndexOf('>');
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text.Substring(start, end - start + 1));

            XmlElement keyData = null, encryptedKey = null;
            foreach (XmlNode node in doc.GetElementsByTagName("*"))
            {
                if (node.LocalName == "keyData") keyData = (XmlElement)node;
                else if (node.LocalName == "encryptedKey") encryptedKey = (XmlElement)node;
            }
            if (keyData == null || encryptedKey == null)
                return false;

            // A missing numeric attribute reaches int.Parse as an empty string, which throws
            // instead of returning false.
            m_keyDataSalt = Convert.FromBase64String(keyData.GetAttribute("saltValue"));
            m_blockSize = int.Parse(keyData.GetAttribute("blockSize"));
            m_hashAlgorithm = keyData.GetAttribute("hashAlgorithm");
            m_cipherChaining = keyData.GetAttribute("cipherChaining");

            string hashAlgorithm = encryptedKey.GetAttribute("hashAlgorithm");
            int spinCount = int.Parse(encryptedKey.GetAttribute("spinCount"));
            int keyBits = int.Parse(encryptedKey.GetAttribute("keyBits"));
            int hashSize = int.Parse(encryptedKey.GetAttribute("hashSize"));
            int blockSize = int.Parse(encryptedKey.GetAttribute("blockSize"));
            byte[] salt = Convert.FromBase64String(encryptedKey.GetAttribute("saltValue"));
            byte[] verifierInput = Convert.FromBase64String(encryptedKey.GetAttribute("encryptedVerifierHashInput"));
            byte[] verifierValue = Convert.FromBase64String(encryptedKey.GetAttribute("encryptedVerifierHashValue"));
            byte[] keyValue = Convert.FromBase64String(encryptedKey.GetAttribute("encryptedKeyValue"));

            // H0 = H(salt + password); Hn = H(iterator + Hn-1), spinCount times.
            byte[] h = Hash(hashAlgorithm, Concat(salt, password));
            // Little-endian loop counter: for i = 258 it holds 02 01 00 00.
            byte[] iterator = new byte[4];
            for (int i = 0; i < spinCount; i++)
            {
                iterator[0] = (byte)i; iterator[1] = (byte)(i >> 8); iterator[2] = (byte)(i >> 16); iterator[3] = (byte)(i >> 24);
                h = Hash(hashAlgorithm, Concat(iterator, h));
            }

            byte[] input = Cipher(Derive(hashAlgorithm, h, BLOCK_VERIFIER_INPUT, keyBits / 8), salt, verifierInput, blockSize, "ChainingModeCBC");
            byte[] value = Cipher(Derive(hashAlgorithm, h, BLOCK_VERIFIER_VALUE, keyBits / 8), salt, verifierValue, blockSize, "ChainingModeCBC");
            // The decrypted input is cut to saltSize before hashing. Only the first hashSize bytes
            // of that hash must equal the decrypted value.
            byte[] inputHash = Hash(hashAlgorithm, Resize(input, int.Parse(encryptedKey.GetAttribute("saltSize"))));
            for (int i = 0; i < hashSize; i++)
            {
                if (i >= inputHash.Length || i >= value.Length || inputHash[i] != value[i])
                    return false;
            }
            // The decrypted key is cut to keyBits / 8 bytes, which is 32 for 256 bits.
            m_key = Resize(Cipher(Derive(hashAlgorithm, h, BLOCK_KEY, keyBits / 8), salt, keyValue, blockSize, "ChainingModeCBC"), keyBits / 8);
            return true;
        }

        /// <summary>Decrypts a stream's data; the index names the stream (its group and type).</summary>
        internal byte[] Decrypt(byte[] data, byte[] index)
        {
            // A 20-byte SHA1 hash is cut to the 16-byte block. A shorter hash would be padded with
            // 0x36.
            byte[] iv = Resize(Hash(m_hashAlgorithm, Concat(m_keyDataSalt, index)), m_blockSize);
            // Cipher uses no padding, so a trailing partial block is dropped: 100 bytes with
            // 16-byte blocks decrypt 96.
            int length = data.Length - data.Length % m_blockSize;
            return Cipher(m_key, iv, Resize(data, length), m_blockSize, m_cipherChaining);
        }

        private static byte[] Derive(string algorithm, byte[] hash, byte[] blockKey, int size)
        {
            byte[] key = Hash(algorithm, Concat(hash, blockKey));
            byte[] result = new byte[size];
            // SHA1 gives 20 bytes and a 256-bit key takes 32, so the last 12 bytes are 0x36.
            for (int i = 0; i < size; i++)
                result[i] = i < key.Length ? key[i] : (byte)0x36;
            return result;
        }

        private static byte[] Cipher(byte[] key, byte[] iv, byte[] data, int blockSize, string chaining)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // Any value other than ChainingModeCFB means CBC.
                aes.Mode = chaining == "ChainingModeCFB" ? CipherMode.CFB : CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                aes.IV = Resize(iv, blockSize);
                using (ICryptoTransform t = aes.CreateDecryptor())
                    return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static byte[] Hash(string algorithm, byte[] data)
        {
            // Names other than SHA512, SHA384 and SHA256 fall back to SHA1.
            using (HashAlgorithm h = algorithm == "SHA512" ? SHA512.Create()
                : algorithm == "SHA384" ? SHA384.Create()
                : algorithm == "SHA256" ? SHA256.Create()
                : SHA1.Create())
            {
                return h.ComputeHash(data);
            }
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        private static byte[] Resize(byte[] data, int size)
        {
            byte[] r = new byte[size];
            for (int i = 0; i < size; i++)
                r[i] = i < data.Length ? data[i] : (byte)0x36;
            return r;
        }
    }
}
