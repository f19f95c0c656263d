using System;
using System.IO;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Base for props blocks: m_map maps int entry IDs to raw byte arrays, which ToString dumps in
    /// hex.
    /// </summary>
    internal abstract class Props : MPPComponent, CPropHandler
    {
        protected internal System.Collections.Hashtable m_map = new System.Collections.Hashtable();
        /// <summary>
        /// Stays false unless a subclass sets it; Props14 never does.
        /// </summary>
        protected internal bool m_encrypted = false;

        public override String ToString()
        {
            StringWriter tmpWriter = new StringWriter();
            tmpWriter.WriteLine("BEGIN Props");
            IEnumerator tmpKeys = m_map.Keys.GetEnumerator();
            while (tmpKeys.MoveNext())
            {
                // Keys must be boxed ints, as added by the parsers, or this cast throws.
                int key = (int)tmpKeys.Current;
                tmpWriter.WriteLine("   Key: " + key + " Value: " + MPPUtility.hexdump((byte[])m_map[key], true));
            }
            tmpWriter.WriteLine("END Props");
            tmpWriter.WriteLine();
            tmpWriter.Close();
            return (tmpWriter.ToString());
        }

        /// <summary>Returns whether or not the file data requires decrypting.</summary>
        /// <remarks>Returns true if the Props file indicates the data is encrypted</remarks>
        public bool IsEncrypted()
        {
            return m_encrypted;
        }
    }
}
