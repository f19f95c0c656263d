/*
 * Saves split-print results to a print.ini text file in a bin folder, with ten lines per record,
 * and finds earlier results by view and page setup. LoadFile reads records until the stream ends
 * and keeps only those whose image still exists in the sibling Files folder. SaveFile overwrites
 * the file with the list it is given. AddResultToFile calls LoadFile and then SaveFile, so each
 * add rewrites the whole file. Load, Save and Clone must all cover the same ten fields, and Load
 * and Save must use the same order.
 */
using System;
using System.Collections;
using System.IO;


namespace Velvario.Web
{
    public class CSplitResults : ICloneable
    {
        public string ViewAndQuery;
        public string ImageURL;
        public int xnPages;
        public int ynPages;
        public int Start;
        public int End;
        public int PaperSize;
        public int PaperOrientation;
        public float CustomWidth;
        public float CustomHeight;

        public CSplitResults()
        {
        }
        public CSplitResults(StreamReader f)
        {
            Load(f);
        }
        /// <summary>
        /// Reads one record of exactly ten lines from the current stream position. At end of stream
        /// ReadLine returns null, so int.Parse or float.Parse throws if a record is cut short or a
        /// line is not a number.
        /// </summary>
        public void Load(StreamReader f)
        {
            ViewAndQuery = f.ReadLine();
            ImageURL = f.ReadLine();
            PaperSize = int.Parse(f.ReadLine());
            PaperOrientation = int.Parse(f.ReadLine());
            xnPages = int.Parse(f.ReadLine());
            ynPages = int.Parse(f.ReadLine());
            Start = int.Parse(f.ReadLine());
            End = int.Parse(f.ReadLine());
            CustomWidth = float.Parse(f.ReadLine());
            CustomHeight = float.Parse(f.ReadLine());
        }
        /// <summary>
        /// Writes the fields in the same order Load reads them, so a change to one method needs the
        /// matching change in the other.
        /// </summary>
        public void Save(StreamWriter f)
        {
            f.WriteLine(ViewAndQuery);
            f.WriteLine(ImageURL);
            f.WriteLine(PaperSize);
            f.WriteLine(PaperOrientation);
            f.WriteLine(xnPages);
            f.WriteLine(ynPages);
            f.WriteLine(Start);
            f.WriteLine(End);
            f.WriteLine(CustomWidth);
            f.WriteLine(CustomHeight);
        }
        public static ArrayList LoadFile(string PathToBin)
        {
            if (PathToBin[PathToBin.Length - 1] != '\\')
                PathToBin += "\\";
            // Takes the folder one level above bin and adds Files. For example, "C:\App\bin"
            // becomes "C:\App\bin\", the search for a backslash starts before the trailing one and
            // finds the one ahead of "bin", and the result is "C:\App\Files\".
            string PathToFiles = PathToBin.Substring(0, PathToBin.LastIndexOf("\\", PathToBin.Length - 1 - 1)) + "\\Files\\";
            ArrayList results = new ArrayList();
            try
            {
                StreamReader f = new StreamReader(PathToBin + "print.ini");
                // Each pass consumes one ten-line record. Any exception, such as a missing
                // print.ini or a malformed number, is caught here and the records collected so far
                // are returned, so a missing file gives an empty list.
                while (f.Peek() >= 0)
                {
                    CSplitResults res = new CSplitResults(f);
                    // Records whose image file no longer exists are dropped here. Because
                    // AddResultToFile saves what LoadFile returns, they also disappear from
                    // print.ini on the next add.
                    if (File.Exists(PathToFiles + res.ImageURL))
                        results.Add(res);
                }
                f.Close();
            }
            catch { }
            return results;
        }
        public static void SaveFile(string PathToBin, ArrayList results)
        {
            if (PathToBin[PathToBin.Length - 1] != '\\')
                PathToBin += "\\";
            // The false argument overwrites the file, so afterwards it holds exactly the records
            // in results, in list order.
            StreamWriter f = new StreamWriter(PathToBin + "print.ini", false);
            for (int i = 0; i < results.Count; i++)
            {
                ((CSplitResults)results[i]).Save(f);
            }
            f.Close();
        }
        public static void AddResultToFile(string PathToBin, CSplitResults res)
        {
            ArrayList result = LoadFile(PathToBin);
            result.Add(res);
            SaveFile(PathToBin, result);
        }
        public static CSplitResults IsTheSameViewAndQuery(string PathToBin, string ViewAndQuery)
        {
            return IsTheSameViewAndQuery(LoadFile(PathToBin), ViewAndQuery);
        }
        /// <summary>
        /// Compares views case-insensitively through ToLower and returns the first match in list
        /// order, or null when nothing matches.
        /// </summary>
        public static CSplitResults IsTheSameViewAndQuery(ArrayList results, string ViewAndQuery)
        {
            for (int i = 0; i < results.Count; i++)
            {
                CSplitResults res = (CSplitResults)results[i];
                if (res.ViewAndQuery.ToLower().Equals(ViewAndQuery.ToLower()))
                    return res;
            }
            return null;
        }
        public static CSplitResults IsTheSameViewAndPageSetup(string PathToBin, string ViewAndQuery, int PageSize, int PageOrientation, float CustomWidth, float CustomHeight)
        {
            return IsTheSameViewAndPageSetup(LoadFile(PathToBin), ViewAndQuery, PageSize, PageOrientation, CustomWidth, CustomHeight);
        }
        public static CSplitResults IsTheSameViewAndPageSetup(ArrayList results, string ViewAndQuery, int PageSize, int PageOrientation, float CustomWidth, float CustomHeight)
        {
            for (int i = 0; i < results.Count; i++)
            {
                CSplitResults res = (CSplitResults)results[i];
                if ((res.ViewAndQuery.ToLower().Equals(ViewAndQuery.ToLower())) &&
                    (res.PaperSize == PageSize) &&
                    (res.PaperOrientation == PageOrientation))
                {
                    // Paper sizes below 6 match on view, size and orientation alone. For other
                    // sizes the custom width and height must also be exactly equal as floats.
                    if (res.PaperSize < 6) return res;
                    if ((res.CustomWidth == CustomWidth) &&
                        (res.CustomHeight == CustomHeight))
                        return res;
                }
            }
            return null;
        }
        #region ICloneable Members

        /// <summary>
        /// Copies every field into a new object. All fields are strings or value types, so the
        /// clone shares nothing mutable with the original.
        /// </summary>
        public object Clone()
        {
            CSplitResults res = new CSplitResults();
            res.ViewAndQuery = this.ViewAndQuery;
            res.ImageURL = this.ImageURL;
            res.PaperSize = this.PaperSize;
            res.PaperOrientation = this.PaperOrientation;
            res.xnPages = this.xnPages;
            res.ynPages = this.ynPages;
            res.Start = this.Start;
            res.End = this.End;
            res.CustomWidth = this.CustomWidth;
            res.CustomHeight = this.CustomHeight;
            return res;
        }

        #endregion
    }
}
