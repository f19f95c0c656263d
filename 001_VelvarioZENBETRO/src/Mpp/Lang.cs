/*
 * Loads a language XML file into a sorted key-to-text table and answers text lookups from it. The
 * constructor sets English defaults. A caller then sets PathToLangFile and calls LoadLangFile,
 * which reads the Info names and culture and, unless only the language is asked for, copies every
 * Dictionary/Key element into HPVDictionary. The lookup methods return the stored text or a
 * message naming the missing key. A failed load resets the path, flag, names, table and document
 * before throwing.
 */
#region uses
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
#endregion

namespace Velvario.ZENBETRO.Mpp
{
	[Serializable()]
	public class Lang
	{
		#region Fields

		public string Language;
		public string ShortLanguage;
		internal string CultureName;
		public string PathToLangFile;
		internal bool LangFileLoaded;
		public SortedList HPVDictionary;
		/// <summary>
		/// Left out of serialization, so after deserializing it is null and LoadLangFile creates a
		/// new one before loading.
		/// </summary>
		[NonSerialized()]
		private XmlDocument mXMLFile;

		internal WhatToRead m_WhatToRead;
		public CultureInfo ApplicationCulture;
		public CultureInfo CurrentCulture;
		public CultureInfo FileCulture;

		#endregion

		#region enums 

		/// <summary>
		/// TEXT and XML read the whole file, taking each key's text or its markup. LANGUAGE and
		/// LongShort read only the Info part (the language's long and short names and culture).
		/// </summary>
		public enum WhatToRead
		{
			/// <summary>
			/// LongShort has the same value as LANGUAGE, so the early return in LoadLangFile covers
			/// both.
			/// </summary>
			TEXT, XML, LANGUAGE, LongShort = LANGUAGE
		}

		#endregion

		#region Constructors

		public Lang()
		{
			this.PathToLangFile = "";
			this.LangFileLoaded = false;
			this.Language = "English";
			this.ShortLanguage = "En";
			this.CultureName = "en-US";
			this.HPVDictionary = new SortedList();
			this.mXMLFile = new XmlDocument();
		}

		#endregion

		#region Methods

		public void LoadLangFile()
		{
			// m_WhatToRead is not assigned in this class, so unless other code sets it, it holds
			// TEXT, the enum's zero value.
			this.LoadLangFile(m_WhatToRead);
		}

		public void LoadLangFile(WhatToRead _whattoread)
		{

			try
			{
				if (this.mXMLFile == null)
					this.mXMLFile = new XmlDocument();
				this.mXMLFile.XmlResolver = null;
				this.mXMLFile.Load(this.PathToLangFile);
				this.LangFileLoaded = true;
				// If an Info element is missing, SelectSingleNode returns null and this line
				// throws, which leads to the reset in the catch below.
				this.Language = this.mXMLFile.SelectSingleNode("//Root/Info/LangName").InnerText;
				this.ShortLanguage = this.mXMLFile.SelectSingleNode("//Root/Info/SLangName").InnerText;
				this.CultureName = this.mXMLFile.SelectSingleNode("//Root/Info/CultureName").InnerText;
				ApplicationCulture = new CultureInfo(CultureName, true);
				CurrentCulture = CultureInfo.CurrentCulture;
				FileCulture = this.ApplicationCulture;
				if (_whattoread == Lang.WhatToRead.LANGUAGE)
				{
					return;
				}
       
				XmlNodeList _NodeList = this.mXMLFile.SelectNodes("//Root/Dictionary/Key");
				for (int i = 0; i < _NodeList.Count; i++)
				{
					string _newkey = _NodeList[i].Attributes["name"].Value;
					string _newvalue = "";
					switch (_whattoread)
					{
						case Lang.WhatToRead.XML: 
							_newvalue = _NodeList[i].InnerXml;
							break;
						case Lang.WhatToRead.TEXT: 
							_newvalue = _NodeList[i].InnerText;
							break;
					}
					// A later key with the same name overwrites an earlier one. The table is not
					// cleared on success, so loading a second file merges its keys into the
					// existing table.
					if (!this.HPVDictionary.ContainsKey(_newkey)) 
						this.HPVDictionary.Add(_newkey, _newvalue);
					else this.HPVDictionary[_newkey] = _newvalue;
				}
			}
			catch (Exception e)
			{
				this.PathToLangFile = "";
				this.LangFileLoaded = false;
				this.Language = "English";
				this.ShortLanguage = "En";
				this.HPVDictionary = new SortedList();
				this.mXMLFile = new XmlDocument();
				throw (new Exception("Lang.LoadLangFile: " + e.Message));
			}
		}

		public string ValueForKey(string key)
		{
			string _tmp = (string)this.HPVDictionary[key];
			if (_tmp == null)
			{
				return "Lang.ValueForKey: no such key in xml (" + key + ")";
			}
			else
			{
				return _tmp;
			}
		}

		public string ValueForKeyNewLine(string key)
		{
			string _tmp = (string)this.HPVDictionary[key];
			if (_tmp == null)
			{
				return "Lang.ValueForKey: no such key in xml (" + key + ")";
			}
			else
			{
				// Turns the two-character sequence backslash-n, as typed in the file, into a real
				// line break, so "A\nB" becomes two lines.
				return _tmp.Replace("\\n", "\n");
			}
		}

		/// <summary>
		/// The text of a key for use inside a JavaScript string in page markup.
		/// </summary>
		public string GetStr(string key)
		{
			return this.ValueForKeyJS(key);
		}

		public string ValueForKeyJS(string key)
		{
			string _tmp = this.ValueForKey(key);
			// Both quote kinds are escaped first, then CR and LF each become backslash-n, so text
			// containing "a", CR, LF, "b" comes out as a\n\nb.
			_tmp = _tmp.Replace("'", "\\'");
			_tmp = _tmp.Replace("\"", "\\\"");
			_tmp = _tmp.Replace("\n", "\\n");
			_tmp = _tmp.Replace("\r", "\\n");
			return _tmp;
		}
 
		#endregion
	}
}
