using System;
using System.Collections;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The outline code lookup tables of a file. LookupTableValues holds the text of each lookup
    /// value (UTF-16 bytes, keyed by the value's ID), LookupTable the tree of values (keyed by
    /// Item, each pointing to its Parent), and MaskTable the code mask, one MaskCode per level
    /// (keyed from 0 for level 1). A task's outline code field stores the ID of a value, and
    /// GetCode turns it into the full code, for example "EU.DE.01".
    /// </summary>
    [Serializable]
    public class OutlineCode
    {
        public Hashtable LookupTableValues = new Hashtable();
        public Hashtable LookupTable = new Hashtable();
        public Hashtable MaskTable = new Hashtable();

        private Hashtable m_codes = new Hashtable();

        /// <summary>
        /// Called once the mask table is read: forgets the codes built with the previous mask.
        /// </summary>
        public void ProcessCodes()
        {
            m_codes.Clear();
        }

        /// <summary>
        /// The full code of a lookup value: the texts of the value and of its parents, from the
        /// top level down, each followed by the separator of its level in the mask ("." when the
        /// mask has none). An ID that is not in the tables gives an empty string.
        /// </summary>
        public string GetCode(int index)
        {
            if (m_codes.Contains(index))
            {
                return (string)m_codes[index];
            }
            ArrayList parts = new ArrayList();
            int current = index;
            // The depth bound guards against a parent chain that loops.
            for (int depth = 0; depth < 64; depth++)
            {
                OutlineDefinition definition = LookupTable[current] as OutlineDefinition;
                string text = ValueText(current, definition);
                if (text == null)
                {
                    break;
                }
                parts.Insert(0, text);
                if (definition == null || definition.Parent <= 0 || definition.Parent == current)
                {
                    break;
                }
                current = definition.Parent;
            }
            StringBuilder code = new StringBuilder();
            for (int level = 0; level < parts.Count; level++)
            {
                if (level > 0)
                {
                    MaskCode mask = MaskTable[level - 1] as MaskCode;
                    code.Append(mask != null && mask.Separator != null ? mask.Separator : ".");
                }
                code.Append((string)parts[level]);
            }
            string result = code.ToString();
            m_codes[index] = result;
            return result;
        }

        private string ValueText(int id, OutlineDefinition definition)
        {
            byte[] data = LookupTableValues[id] as byte[];
            if (data == null && definition != null)
            {
                data = LookupTableValues[definition.Row] as byte[];
            }
            if (data == null)
            {
                return null;
            }
            string text = Encoding.Unicode.GetString(data);
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>
        /// One node of the lookup tree.
        /// </summary>
        [Serializable]
        public class OutlineDefinition
        {
            public int Row;
            public int Item;
            public int Parent;
            public int Level;
        }

        /// <summary>
        /// One level of the code mask: its sequence type, length and the separator written after
        /// it.
        /// </summary>
        [Serializable]
        public class MaskCode
        {
            public int Level;
            public int Sequence;
            public int Length;
            public string Separator;
        }
    }
}
