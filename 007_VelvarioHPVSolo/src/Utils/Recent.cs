/*
 * Keeps the program's settings in an XML document saved as Settings.ini in the folder given to the
 * constructor, copies them into public fields and into Global, and maintains the recently used
 * file list. The constructor loads the file and, if any step of loading fails, writes a default
 * document and loads again. Sincronize(false) moves values from the XML into fields;
 * Sincronize(true), Add, SaveOptions and SaveLanguage write values back and save the file. LoadXML
 * must run first because it sets mAppPath, items, xSettings and xRecent, which every other member
 * uses.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using Microsoft.Win32;
using System.Globalization;
using Velvario.ZENBETRO.Mpp;
using System.Security.Principal;
using Velvario.HPV_Solo;

namespace Velvario.HPV_Solo.Utils
{
	public class Recent
	{
		/// <summary>
		/// Parsed Settings.ini; kept in memory so every save rewrites the whole document.
		/// </summary>
		XmlDocument xSettings;
		/// <summary>
		/// The Recent element, whose Count attribute and File1 to File9 attributes hold the list.
		/// </summary>
		XmlNode xRecent;
		/// <summary>
		/// Recent file paths, most recent first, never longer than RecentlyFileNumber after Add or
		/// a load.
		/// </summary>
		public ArrayList items;
		public bool OpenLastFileOnStartup;
		public bool SearchSubfolders = true;
		public bool ShowStatusBar = true;
		public bool ShowScrollBars = true;
		public bool UseRecentlyUsedFileList = true;
		public bool ShowHighlight = true;
		public int CollaborateMethodIndex;
		public int DateFormat = 9;
		public string CollaborateURL = "";
		public bool CollaborateWindowsUser = true;
		public string CollaborateUsername = "";
		public MPPCentral CollaborateMPP = new MPPCentral();
			
		private int _RecentlyFileNumber = 4;
		/// <summary>
		/// Lowering the limit trims the list at once: with 6 items and a value of 4, excess is 2
		/// and index 4 is removed twice, leaving items 0 to 3.
		/// </summary>
		public int RecentlyFileNumber
		{
			set 
			{
				if (value < items.Count)
				{
					int excess = items.Count - value;
					for(int i = 0; i < excess; i++) 
						items.RemoveAt(value);
				}
				_RecentlyFileNumber = value; 
			}
			get	{return _RecentlyFileNumber;}
		}
		private string Name = "Recent class";
		string mAppPath;
		public Recent(string mAppPathv)
		{
			// A missing or malformed file, or any missing element or attribute, makes LoadXML
			// return false, so defaults are written and read back.
			if(!LoadXML(mAppPathv))
			{
				CreateXML(mAppPathv);
				LoadXML(mAppPathv);
			}
		}
		/// <summary>
		/// Returns false if the file cannot be read, if Sincronize fails, or if saving a newly
		/// found language path fails.
		/// </summary>
		private bool LoadXML(string mAppPathv)
		{
			bool flag = true;
			try
			{		
				mAppPath = mAppPathv;
				items = new ArrayList();
				xSettings = new XmlDocument();
				// With no resolver, external entities and DTDs referenced by the file are not
				// fetched.
				xSettings.XmlResolver = null;
				xSettings.Load(mAppPath + "\\Settings.ini");
				
				xRecent = xSettings.SelectSingleNode("//SETTINGS/Recent");

				flag = flag && Sincronize(false);

				Global.TaskRelationshipPath = mAppPath + "\\Task.xml";
				Global.ResourceRelationshipPath = mAppPath + "\\Resource.xml";

				// A stored language path that no longer exists on disk is replaced by a search of
				// the Languages folder.
				Global.LanguagePath = File.Exists(Global.LanguagePath) ? Global.LanguagePath : GetLanguageFilePath(Global.Language);

				// Only when the search also found nothing is it tried again; a path it finds is
				// written back to the file.
				if(Global.LanguagePath == "")
				{
					Global.LanguagePath = GetLanguageFilePath(Global.Language);
					if(Global.LanguagePath != "")
					{
						xSettings.SelectSingleNode("//SETTINGS/Language").Attributes["Path"].InnerText = Global.LanguagePath;
						flag = flag && Sincronize(true);
					}
				}
            }

			catch
			{
				flag = false;
			}

			return flag;
		}
		
		/// <summary>
		/// Writes a default document with an empty list, a limit of 4 and English as the language;
		/// failures are reported through ErrorHandler rather than thrown.
		/// </summary>
		private void CreateXML(string mAppPathv)
		{
			try
			{		
				string xml = "<SETTINGS>";
				xml += "<Recent Count=\"4\" File1=\"\" File2=\"\" File3=\"\" File4=\"\" File5=\"\" File6=\"\" File7=\"\" File8=\"\" File9=\"\" />";
				xml += "<OpenLastFile>false</OpenLastFile>";
				xml += "<ShowHighlight>true</ShowHighlight>";
				xml += "<ShowStatusBar>true</ShowStatusBar>";
				xml += "<ShowScrollBars>true</ShowScrollBars>";
				xml += "<DateFormat>9</DateFormat>";
				xml += "<Language Value=\"En\" Path=\"" + mAppPath + "\\Languages\\English.xml\" />";
				xml += "<Collaborate MethodIndex=\"0\" URL=\"\" WindowsUser=\"True\" Username=\"\" Password=\"\" Remember=\"False\" />";	
				xml += "</SETTINGS>";

				xSettings = new XmlDocument();
				xSettings.XmlResolver = null;
				xSettings.LoadXml(xml);
				xSettings.Save(mAppPathv + "\\Settings.ini");
			}
			catch(Exception e)
			{
                ErrorHandler.ShowError(Name, "Constructor", e);
			}
		}

		/// <summary>
		/// Picks a language file in preference order: the language in the user's MultiUILanguageID
		/// registry value, then the current UI culture, then "En", then the first .xml file found;
		/// on a match Global.Language is set to that short name. Returns "" when the folder has no
		/// files or anything throws.
		/// </summary>
		private string GetLanguageFilePath(string sShortLang)
		{
			try
			{
				DirectoryInfo dir = new DirectoryInfo(Global.GetAppPath() + "\\Languages");
				FileInfo[] files = dir.GetFiles("*.xml");

				XmlDocument oSettings = new XmlDocument();
				oSettings.XmlResolver = null;

				string uiLang = "";

				RegistryKey regKey;
				int MultiUILanguageID;
				// A missing registry key or value is ignored and leaves uiLang empty, so the
				// search falls through to the UI culture.
				try
				{
					regKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop");
					MultiUILanguageID = Convert.ToInt32(regKey.GetValue("MultiUILanguageID", 0));
 					uiLang = GetShortLanguage(MultiUILanguageID);
				}
				catch
				{
				}

				if(uiLang != "")
				{
					sShortLang = uiLang;
					for(int i = 0; i < files.Length; i ++)
					{
						oSettings.Load(files[i].FullName);
						if(oSettings.SelectSingleNode("//Root/Info/SLangName").InnerText.ToLower() == sShortLang.ToLower())
						{
							Global.Language = sShortLang;
							return files[i].FullName;
						} 
					} 
				}
 
				sShortLang = GetShortLanguage(CultureInfo.CurrentUICulture.LCID);
				if(sShortLang == "")
					sShortLang = "En";
				for(int i = 0; i < files.Length; i ++)
				{
					oSettings.Load(files[i].FullName);
					if(oSettings.SelectSingleNode("//Root/Info/SLangName").InnerText.ToLower() == sShortLang.ToLower())
					{
						Global.Language = sShortLang;
						return files[i].FullName;
					} 
				} 
				sShortLang = "En";
				for(int i = 0; i < files.Length; i ++)
				{
					oSettings.Load(files[i].FullName);
					if(oSettings.SelectSingleNode("//Root/Info/SLangName").InnerText.ToLower() == sShortLang.ToLower())
					{
						Global.Language = sShortLang;
						return files[i].FullName;
					} 
				} 

				// Last resort: the first file in the folder is used whatever its language; the
				// loop returns on its first pass.
				for(int i = 0; i < files.Length; i ++)
				{
					oSettings.Load(files[i].FullName);
					sShortLang = oSettings.SelectSingleNode("//Root/Info/SLangName").InnerText.ToLower();
					Global.Language = sShortLang;
					return files[i].FullName;
				} 

				return "";
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Maps a culture id to the short names used in language files, for example German gives
		/// "Ge" and Japanese "Jp"; unknown languages or an invalid id give "".
		/// </summary>
		private string GetShortLanguage(int id)
		{
			string sLang = "";
			try
			{
				CultureInfo ci = new CultureInfo(id);
				switch(ci.TwoLetterISOLanguageName)
				{
					case "en":
						sLang = "En";
						break;
					case "fr":
						sLang = "Fr";
						break;
					case "de":
						sLang = "Ge";
						break;
					case "it":
						sLang = "It";
						break;
					case "ja":
						sLang = "Jp";
						break;
					case "es":
						sLang = "Sp";
						break;
				}
			}
			catch
			{
			}
			return sLang;
		}

		/// <summary>
		/// True writes the list into the XML and saves; false reads every setting from the XML. Any
		/// exception makes it return false.
		/// </summary>
		private bool Sincronize(bool direction)
		{
			bool flag = true;
			try
			{
				if (direction)//Save
				{                    
					// All nine slots are written so that entries dropped from the list are blanked
					// in the file.
					for (int i = 1; i <= 9; i++)
					{
						if (i <= items.Count)
							xRecent.Attributes["File"+i.ToString()].InnerText = items[i-1].ToString();
						else
							xRecent.Attributes["File"+i.ToString()].InnerText = "";
					}
					xSettings.Save(mAppPath + "\\Settings.ini");
				}
				else //Load
				{
					
					Global.Language = xSettings.SelectSingleNode("//SETTINGS/Language").Attributes["Value"].InnerText;
					Global.LanguagePath = xSettings.SelectSingleNode("//SETTINGS/Language").Attributes["Path"].InnerText;
					OpenLastFileOnStartup = bool.Parse(xSettings.SelectSingleNode("//SETTINGS/OpenLastFile").InnerText.ToLower());
					ShowHighlight = bool.Parse(xSettings.SelectSingleNode("//SETTINGS/ShowHighlight").InnerText.ToLower());
					ShowScrollBars = bool.Parse(xSettings.SelectSingleNode("//SETTINGS/ShowScrollBars").InnerText.ToLower());
					ShowStatusBar = bool.Parse(xSettings.SelectSingleNode("//SETTINGS/ShowStatusBar").InnerText.ToLower());
					DateFormat = int.Parse(xSettings.SelectSingleNode("//SETTINGS/DateFormat").InnerText.ToLower());
					
					XmlNode item = xSettings.SelectSingleNode("//SETTINGS/Collaborate");
					CollaborateMethodIndex = int.Parse(item.Attributes["MethodIndex"].Value);
					CollaborateURL = item.Attributes["URL"].Value;
					CollaborateWindowsUser = bool.Parse(item.Attributes["WindowsUser"].Value);
					CollaborateUsername = item.Attributes["Username"].Value;
					if(CollaborateUsername == string.Empty)
					{
						string currentIdentity = WindowsIdentity.GetCurrent().Name;
						if(currentIdentity.IndexOf("\\") > 0)
							currentIdentity = currentIdentity.Substring(currentIdentity.LastIndexOf("\\") + 1);
						CollaborateUsername = currentIdentity;
					}
					
					// Setting the property trims items, which are then cleared and refilled; only
					// File1 to File9 exist, so a Count above 9 fails the lookup and the load
					// returns false.
					RecentlyFileNumber = Convert.ToInt32(xRecent.Attributes["Count"].Value);
					items.Clear();
					string newItem;

					for (int i = 1; i <= RecentlyFileNumber; i++)
					{
						newItem = xRecent.Attributes["File"+i.ToString()].Value;
						// Empty slots are skipped, so the list may hold fewer entries than the
						// limit.
						if (newItem!="")
							items.Add(newItem);
					}
 
					// The derived user name is saved back so later loads find it in the file.
					if(item.Attributes["Username"].Value == string.Empty)
					{
						item.Attributes["Username"].Value = CollaborateUsername;
						xSettings.Save(mAppPath + "\\Settings.ini");
					}
				}
			}
			catch(Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Puts the file at the front of the list, removes later copies of the same path (compared
		/// case-sensitively), trims the list to the limit and saves.
		/// </summary>
		public void Add(string file_name)
		{
			try
			{
				//This method assume that file_name exist
				items.Insert(0, file_name);
				for (int i = 1; i < items.Count; i ++)
				{
					if(file_name.CompareTo(items[i].ToString()) == 0)
						items.RemoveAt(i);
				}
				if(items.Count > RecentlyFileNumber)
				{
					// Items past the limit are removed from the position of the limit, so the
					// oldest entries go first.
					for(int i = 0; i < items.Count - RecentlyFileNumber; i++) 
						items.RemoveAt(RecentlyFileNumber);
				}

				Sincronize(true); 
			}
			catch(Exception e)
			{
				ErrorHandler.ShowError(Name, "Add", e);
			}
		}
		public void SaveLanguage(string lang, string path)
		{
			xSettings.SelectSingleNode("//SETTINGS/Language").Attributes["Value"].InnerText = lang;
			xSettings.SelectSingleNode("//SETTINGS/Language").Attributes["Path"].InnerText = path;
			xSettings.Save(mAppPath + "\\Settings.ini");
		}
		/// <summary>
		/// Writes every option field and the list limit back into the XML and saves; the list
		/// entries themselves are written only by Sincronize(true).
		/// </summary>
		public void SaveOptions()
		{
			xSettings.SelectSingleNode("//SETTINGS/OpenLastFile").InnerText = OpenLastFileOnStartup.ToString();
			xSettings.SelectSingleNode("//SETTINGS/ShowHighlight").InnerText = ShowHighlight.ToString();
			xSettings.SelectSingleNode("//SETTINGS/ShowStatusBar").InnerText = ShowStatusBar.ToString();
			xSettings.SelectSingleNode("//SETTINGS/ShowScrollBars").InnerText = ShowScrollBars.ToString();
			xSettings.SelectSingleNode("//SETTINGS/DateFormat").InnerText = DateFormat.ToString();
			xSettings.SelectSingleNode("//SETTINGS/Recent").Attributes["Count"].Value = RecentlyFileNumber.ToString();
			XmlNode item = xSettings.SelectSingleNode("//SETTINGS/Collaborate");
			item.Attributes["MethodIndex"].InnerText	= CollaborateMethodIndex.ToString();
			item.Attributes["URL"].Value				= CollaborateURL;
			item.Attributes["WindowsUser"].Value		= CollaborateWindowsUser.ToString();
			item.Attributes["Username"].Value			= CollaborateUsername;
			
			xSettings.Save(mAppPath + "\\Settings.ini");
		}
	}
}
