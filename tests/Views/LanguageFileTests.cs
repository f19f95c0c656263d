using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Views
{
    // The English language file (001_VelvarioZENBETRO/Languages/English.xml) must hold every key
    // the code of the eight parts reads; a missing key shows "no such key" text or, through
    // HPVDictionary[key].ToString(), throws.
    public class LanguageFileTests
    {
        internal static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Unlike SourcesData.Repo, this ends with null at the root when no Velvario.sln is
                // found. Its first step only strips BaseDirectory's trailing separator.
                while (dir != null && !File.Exists(Path.Combine(dir, "Velvario.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// TEXT reads the keys. LongShort reads only the long and short language names.
        /// </summary>
        internal static Lang LoadEnglish(Lang.WhatToRead what = Lang.WhatToRead.TEXT)
        {
            Lang lang = new Lang();
            lang.PathToLangFile = Path.Combine(RepoRoot, "001_VelvarioZENBETRO", "Languages", "English.xml");
            lang.LoadLangFile(what);
            return lang;
        }

        static readonly string[] Parts = { "001_VelvarioZENBETRO", "002_ViewerCentral", "003_VelvarioPrintEngine", "004_Velvario", "005_Velvario", "006_Velvario", "007_VelvarioHPVSolo", "008_VelvarioHPVSolo" };
        static readonly string[] Extensions = { ".cs", ".aspx", ".ascx", ".asax", ".master", ".js" };

        // Keys written as literals: any "kName" string, and any literal handed to a look-up.
        static readonly Regex KLiteral = new Regex("\"(k[A-Z][A-Za-z0-9_]*[A-Za-z0-9])\"");
        /// <summary>
        /// Group 2 is the literal given to ValueForKey, ValueForKeyNewLine, ValueForKeyJS, GetStr,
        /// or HPVDictionary[...] (optionally through HttpUtility.HtmlDecode). It can also be the
        /// second argument of a LangValue call.
        /// </summary>
        static readonly Regex LookUp = new Regex("(ValueForKey(?:NewLine|JS)?\\s*\\(|GetStr\\s*\\(|HPVDictionary\\s*\\[\\s*(?:HttpUtility\\.HtmlDecode\\s*\\()?|LangValue\\w*\\s*\\(\\s*[\\w.]+\\s*,)\\s*\"([^\"]+)\"");
        // Keys built at run time: "kDate_" + label form + "_Unit".
        static readonly Regex DateUnit = new Regex("\"kDate_\"\\s*\\+[^;\\n]*?\\+\\s*\"(_E?[A-Za-z]+)\"");

        static IEnumerable<string> KeysNamedInCode()
        {
            HashSet<string> keys = new HashSet<string>();
            HashSet<string> units = new HashSet<string>();
            foreach (string part in Parts)
            {
                string dir = Path.Combine(RepoRoot, part);
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    // The extension is compared lower-cased, so ".CS" files count too.
                    if (!Extensions.Contains(Path.GetExtension(file).ToLowerInvariant())) continue;
                    string text = File.ReadAllText(file);
                    foreach (Match m in KLiteral.Matches(text)) keys.Add(m.Groups[1].Value);
                    // A literal ending in "_" is a prefix that is completed at run time, so it is
                    // not a key of its own.
                    foreach (Match m in LookUp.Matches(text)) if (!m.Groups[2].Value.EndsWith("_")) keys.Add(m.Groups[2].Value);
                    foreach (Match m in DateUnit.Matches(text)) units.Add(m.Groups[1].Value);
                }
            }
            // This fails if DateUnit stops matching, since the kDate_ keys would otherwise go
            // unchecked. For example, the unit "_Days" yields kDate_0_Days, kDate_1_Days and
            // kDate_2_Days.
            Assert.NotEmpty(units);
            // The label form is OptionsEdit.TimeUnits_*: 0, 1 or 2.
            for (int form = 0; form <= 2; form++)
                foreach (string unit in units)
                    keys.Add("kDate_" + form + unit);
            // MPPDatePattern: "kTimescaleLabel_" + the quarter or half number, or the part of the
            // month.
            foreach (string label in new[] { "1", "2", "3", "4", "Beginning", "Middle", "End" })
                keys.Add("kTimescaleLabel_" + label);
            // ColumnRelationship takes the titles of the related fields from these keys.
            foreach (string relationships in new[] { "Task.xml", "Resource.xml" })
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(RepoRoot, "001_VelvarioZENBETRO", "xml", relationships));
                // Only KeyForLanguage nodes directly under Root/Row count.
                foreach (XmlNode key in doc.SelectNodes("//Root/Row/KeyForLanguage"))
                    keys.Add(key.InnerText);
            }
            return keys;
        }

        [Fact]
        public void EveryKeyTheCodeNamesIsInTheEnglishFile()
        {
            Lang lang = LoadEnglish();
            Assert.Equal("English", lang.Language);
            // Sorted so that the failure message lists the missing keys in a stable order.
            List<string> missing = KeysNamedInCode().Where(k => !lang.HPVDictionary.ContainsKey(k)).OrderBy(k => k).ToList();
            Assert.True(missing.Count == 0, "missing keys: " + string.Join(", ", missing));
        }

        [Fact]
        public void ReadingOnlyTheLanguageNamesLeavesTheDictionaryEmpty()
        {
            Lang lang = LoadEnglish(Lang.WhatToRead.LongShort);
            Assert.Equal("English", lang.Language);
            Assert.Equal("En", lang.ShortLanguage);
            Assert.Empty(lang.HPVDictionary);
        }

        [Fact]
        public void UnitLabelsAndPlaceholdersAreReadAsTheCodeUsesThem()
        {
            Lang lang = LoadEnglish();
            Assert.Equal("days", lang.ValueForKey("kDate_2_Days"));
            Assert.Contains("$TABLE$", lang.ValueForKey("kTable_Deleted"));
            Assert.Equal("Current: %1", lang.ValueForKey("kCompare_Project_Current"));
            // The NewLine variant returns text holding a real line break.
            Assert.Contains("\n", lang.ValueForKeyNewLine("kException_InvalidFile"));
        }
    }
}
