using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Velvario.Print
{
    /// <summary>
    /// Reads the text of a header, footer or legend box as it is kept in the view: RTF from the
    /// page-setup dialog's rich text boxes, or plain text. Keeps the runs of text with their font
    /// and colour, line by line, and the pictures (PNG or JPEG) at their size; the other RTF
    /// destinations are skipped.
    /// </summary>
    internal class HeaderFooterText
    {
        internal class Run
        {
            public string Text;
            public string FontName;
            public float Size;          // points
            public FontStyle Style;
            public Color Color;
            public Image Picture;       // a picture instead of text, Size wide by Height high
            public SizeF PictureSize;   // hundredths of an inch
        }

        public readonly List<List<Run>> Lines = new List<List<Run>>();

        public bool IsEmpty
        {
            get
            {
                foreach (List<Run> line in Lines)
                    foreach (Run r in line)
                        if (r.Picture != null || r.Text.Trim().Length > 0) return false;
                return true;
            }
        }

        /// <summary>
        /// Copy is shallow, so nested groups share the Picture builder. Hex read inside them is
        /// added to the same picture.
        /// </summary>
        private class State
        {
            public int Font;
            public float Size = 10;
            public FontStyle Style = FontStyle.Regular;
            public int Color;
            public bool Skip;
            public StringBuilder Picture;
            public State Copy() { return (State)MemberwiseClone(); }
        }

        public static HeaderFooterText Parse(string text)
        {
            HeaderFooterText result = new HeaderFooterText();
            // There is always at least one line, even for null or empty text.
            result.Lines.Add(new List<Run>());
            if (string.IsNullOrEmpty(text)) return result;
            // Only text starting with "{\rtf", after leading white space, is read as RTF. Any
            // other text becomes one Arial 10 black run per line, split at "\n" once "\r\n" is
            // made "\n".
            if (!text.TrimStart().StartsWith("{\\rtf"))
            {
                string[] lines = text.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0) result.Lines.Add(new List<Run>());
                    result.Add(lines[i], "Arial", 10, FontStyle.Regular, System.Drawing.Color.Black);
                }
                return result;
            }
            result.ParseRtf(text);
            return result;
        }

        private readonly Dictionary<int, string> fonts = new Dictionary<int, string>();
        private readonly List<Color> colors = new List<Color>();

        private void Add(string text, string font, float size, FontStyle style, Color color)
        {
            List<Run> line = Lines[Lines.Count - 1];
            Run last = line.Count > 0 ? line[line.Count - 1] : null;
            // Neighbouring runs with the same font, size, style and colour are joined into one.
            if (last != null && last.FontName == font && last.Size == size && last.Style == style && last.Color == color)
                last.Text += text;
            else
                line.Add(new Run { Text = text, FontName = font, Size = size, Style = style, Color = color });
        }

        private void AddPicture(string hex, float wide, float high)
        {
            hex = hex.Replace(" ", "");
            // Spaces are removed first; an odd last digit is dropped.
            byte[] data = new byte[hex.Length / 2];
            for (int k = 0; k < data.Length; k++)
                data[k] = byte.Parse(hex.Substring(2 * k, 2), NumberStyles.HexNumber);
            Image picture;
            try { picture = Image.FromStream(new System.IO.MemoryStream(data)); }
            catch (ArgumentException) { return; }   // a kind of picture GDI+ does not read
            // Without \picwgoal and \pichgoal the picture keeps its natural size in hundredths of
            // an inch. For example, 192 pixels at 96 dpi gives 200.
            if (wide <= 0 || high <= 0) { wide = picture.Width * 100 / picture.HorizontalResolution; high = picture.Height * 100 / picture.VerticalResolution; }
            Lines[Lines.Count - 1].Add(new Run { Text = "", Picture = picture, PictureSize = new SizeF(wide, high) });
        }

        private void ParseRtf(string rtf)
        {
            Stack<State> stack = new Stack<State>();
            State st = new State();
            StringBuilder pending = new StringBuilder();
            int i = 0;
            // the font and colour tables are read as they come, before the text uses them
            string table = null;
            int tableDepth = 0;
            StringBuilder tableText = new StringBuilder();
            int tableFont = 0;
            int r = 0, g = 0, b = 0;
            float pictureWide = 0, pictureHigh = 0;

            // Takes the formatting of st at the moment of the call, so it runs before every change
            // to st.
            Action flush = () =>
            {
                if (pending.Length == 0) return;
                string font;
                // An \f number missing from the font table gives Arial.
                if (!fonts.TryGetValue(st.Font, out font)) font = "Arial";
                // The table's first entry is empty before its ';' and takes index 0. So \cf0, like
                // any index outside the table, gives black.
                Color color = st.Color > 0 && st.Color < colors.Count ? colors[st.Color] : System.Drawing.Color.Black;
                Add(pending.ToString(), font, st.Size, st.Style, color);
                pending.Length = 0;
            };

            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    // Pending text is written before the group opens, so it keeps the formatting
                    // it was typed with.
                    flush();
                    stack.Push(st);
                    st = st.Copy();
                    i++;
                }
                else if (c == '}')
                {
                    flush();
                    if (table == "fonttbl" && tableText.Length > 0)
                    {
                        // A font entry is stored when a brace closes, under the last \f number
                        // read in the table, without its ';'.
                        fonts[tableFont] = tableText.ToString().Trim().TrimEnd(';');
                        tableText.Length = 0;
                    }
                    // The table ends when the group that held its keyword closes.
                    if (table != null && stack.Count == tableDepth) table = null;
                    // The picture is added once, when the group that opened \pict closes; inner
                    // groups share its builder and are passed over.
                    if (st.Picture != null && (stack.Count == 0 || stack.Peek().Picture == null))
                        AddPicture(st.Picture.ToString(), pictureWide, pictureHigh);
                    // An unmatched '}' keeps the current state.
                    st = stack.Count > 0 ? stack.Pop() : st;
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (n == '\\' || n == '{' || n == '}')
                    {
                        if (table == "fonttbl") tableText.Append(n); else if (!st.Skip) pending.Append(n);
                        i++;
                        continue;
                    }
                    if (n == '\'')
                    {
                        // \'hh is one code-page 1252 byte given by two hex digits.
                        int code = int.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber);
                        string ch = Encoding.GetEncoding(1252).GetString(new[] { (byte)code });
                        if (table == "fonttbl") tableText.Append(ch); else if (!st.Skip) pending.Append(ch);
                        i += 3;
                        continue;
                    }
                    if (n == '*')
                    {
                        // \* skips the rest of its group; the state from before the group comes
                        // back at its '}'.
                        st.Skip = true;
                        i++;
                        continue;
                    }
                    if (!char.IsLetter(n))
                    {
                        // \~ gives a non-breaking space; other control symbols are dropped.
                        if (n == '~' && !st.Skip) pending.Append('\u00A0');
                        i++;
                        continue;
                    }
                    int start = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    string word = rtf.Substring(start, i - start);
                    int numStart = i;
                    // An optional minus sign, then digits. A word with no number counts as 1, and
                    // one space after it is taken as the delimiter.
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) i++;
                    while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                    bool hasNum = i > numStart;
                    int num = hasNum ? int.Parse(rtf.Substring(numStart, i - numStart)) : 1;
                    if (i < rtf.Length && rtf[i] == ' ') i++;

                    switch (word)
                    {
                        case "fonttbl":
                        case "colortbl":
                            table = word;
                            tableDepth = stack.Count;
                            break;
                        case "pict":
                            st.Picture = new StringBuilder();
                            // The goal sizes are reset at each \pict, so a picture without them
                            // gets its natural size.
                            pictureWide = pictureHigh = 0;
                            break;
                        // Twips to hundredths of an inch: 1440 twips, one inch, gives 100.
                        case "picwgoal": pictureWide = num / 14.4f; break;
                        case "pichgoal": pictureHigh = num / 14.4f; break;
                        case "stylesheet":
                        case "info":
                        case "object":
                        case "header":
                        case "footer":
                            st.Skip = true;
                            break;
                        case "red": r = num; break;
                        case "green": g = num; break;
                        case "blue": b = num; break;
                        case "f":
                            if (table == "fonttbl") tableFont = num;
                            else { flush(); st.Font = num; }
                            break;
                        // \fs is in half points, so \fs20 gives 10 points.
                        case "fs": flush(); st.Size = num / 2f; break;
                        case "b": flush(); st.Style = hasNum && num == 0 ? st.Style & ~FontStyle.Bold : st.Style | FontStyle.Bold; break;
                        case "i": flush(); st.Style = hasNum && num == 0 ? st.Style & ~FontStyle.Italic : st.Style | FontStyle.Italic; break;
                        case "ul": flush(); st.Style = hasNum && num == 0 ? st.Style & ~FontStyle.Underline : st.Style | FontStyle.Underline; break;
                        case "ulnone": flush(); st.Style &= ~FontStyle.Underline; break;
                        case "strike": flush(); st.Style = hasNum && num == 0 ? st.Style & ~FontStyle.Strikeout : st.Style | FontStyle.Strikeout; break;
                        // \plain resets the style and the size to 10 but keeps the font and the
                        // colour.
                        case "plain": flush(); st.Style = FontStyle.Regular; st.Size = 10; break;
                        case "cf": flush(); st.Color = num; break;
                        case "par":
                        case "line":
                            if (table == null && !st.Skip) { flush(); Lines.Add(new List<Run>()); }
                            break;
                        case "tab":
                            // A tab becomes four spaces.
                            if (table == null && !st.Skip) pending.Append("    ");
                            break;
                        case "u":
                            if (table == null && !st.Skip) pending.Append((char)(num < 0 ? num + 65536 : num));
                            if (i < rtf.Length && rtf[i] == '?') i++;
                            break;
                    }
                }
                else if (c == '\r' || c == '\n')
                {
                    i++;
                }
                else
                {
                    if (table == "fonttbl") tableText.Append(c);
                    else if (table == "colortbl")
                    {
                        // Each ';' completes one colour, and red, green and blue go back to 0, so
                        // a part not given stays 0.
                        if (c == ';') { colors.Add(System.Drawing.Color.FromArgb(r, g, b)); r = g = b = 0; }
                    }
                    else if (st.Picture != null) { if (!st.Skip) st.Picture.Append(c); }
                    else if (!st.Skip) pending.Append(c);
                    i++;
                }
            }
            flush();
            // a closing \par ends the last line; it does not open an empty one
            while (Lines.Count > 1 && Lines[Lines.Count - 1].Count == 0) Lines.RemoveAt(Lines.Count - 1);
        }
    }
}
