/*
 * Loads the web.config one folder above the current request's path into memory, keeping its
 * whitespace, and reads or edits add entries by key under the first appSettings element found.
 * Edits stay in memory until Save writes the document back to the same path. Insert places a new
 * entry after a given node, such as a comment found by GetComment or made by CreateComment.
 * SessionSettings only holds an OptionsViewDate built from a Lang.
 */
using System;
using Velvario.ZENBETRO.Mpp;
using System.Web;
using System.Xml;

namespace Velvario.Web.Admin {
	public class AppSettings {
		private string    Name;
		private XmlDocument cfgDoc;
		private XmlNode node;
		private XmlWhitespace mNewLine;

		public AppSettings() {
			Name = System.Web.HttpContext.Current.Server.MapPath("..\\web.config");
			cfgDoc = new XmlDocument();
			// Keeps the file's indentation through Save and lets Remove find the whitespace node
			// before an entry.
			cfgDoc.PreserveWhitespace = true;
			cfgDoc.Load(Name);
			node = cfgDoc.SelectSingleNode("//appSettings");
			// Template that is cloned on each use, because one node can sit in the tree only once.
			mNewLine = cfgDoc.CreateWhitespace("\r\n\t\t");
		}

		public void Set(string key, string value) {
			// The leading // makes the search start at the document root, so it finds the first
			// add with that key anywhere in the file.
			XmlElement addElement = (XmlElement) node.SelectSingleNode("//add[@key='" + key + "']");
			addElement.SetAttribute("value", value);
		}

		public string Get(string key) {
			XmlElement addElement = (XmlElement) node.SelectSingleNode("//add[@key='" + key + "']");
			if (addElement == null)
				return "";
			else
				return addElement.GetAttribute("value");
		}

		public bool Remove(string key) {
			XmlElement addElement = (XmlElement) node.SelectSingleNode("//add[@key='" + key + "']");
			if (addElement != null) {
				// Drops the line break before the entry too, so no empty line is left behind.
				if (addElement.PreviousSibling.NodeType == XmlNodeType.Whitespace) {
					node.RemoveChild(addElement.PreviousSibling);
				}
				node.RemoveChild(addElement);
			}
			return addElement != null;
		}

		public void Insert(string key, string value, object comment) {
			XmlElement addElement = cfgDoc.CreateElement("add");
			addElement.SetAttribute("key", key);
			addElement.SetAttribute("value", value);
			// The new line goes directly after the comment and the entry after that line, giving
			// comment, newline, entry.
			XmlNode removeNode = node.InsertAfter(mNewLine.Clone(), (XmlNode)comment);			
			node.InsertAfter(addElement, removeNode);
		}

		public XmlComment GetComment(string comment) {
			XmlComment commentFind = null;
			foreach (XmlNode nodeWork in node.ChildNodes) { 
				// OuterXml includes the comment delimiters, and any substring match counts; the
				// first match wins, and null is returned if none matches.
				if (nodeWork.NodeType == XmlNodeType.Comment && nodeWork.OuterXml.IndexOf(comment) != -1) {
					commentFind = (XmlComment) nodeWork;
					break;
				}
			}
			
			return commentFind;
		}

		public XmlComment CreateComment(string comment) {
			XmlComment commentNew = cfgDoc.CreateComment(comment);
			// Appends a tab, the comment, a newline and a closing newline at the end of
			// appSettings.
			node.AppendChild(cfgDoc.CreateWhitespace("\t"));			
			XmlComment nodeNew = (XmlComment)node.AppendChild(commentNew);
			node.AppendChild(mNewLine.Clone());
			node.AppendChild(cfgDoc.CreateWhitespace("\r\n\t"));
			return nodeNew;
		}

		public void Save() {
			cfgDoc.Save(Name);
		}
	}

	public class SessionSettings {
		public OptionsViewDate     OptionView;

		public SessionSettings(Lang lang) {
			OptionView			    = new OptionsViewDate(lang);
		}
	}
}
