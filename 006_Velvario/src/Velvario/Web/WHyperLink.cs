using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velvario.Web
{
	/// <summary>
	/// The hyperlink of a task or resource in a sheet: a link whose target the file names. A link
	/// marked Dangerous (a target that runs or opens something on the computer) asks with
	/// HyperlinkWarning before it is followed.
	/// </summary>
	public class WHyperLink : HyperLink
	{
		/// <summary>The project file the link belongs to.</summary>
		public string MppFile;
		public string HyperlinkWarning = "";
		public bool Dangerous;

		public WHyperLink(string mppfile)
		{
			MppFile = mppfile;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if (Dangerous)
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "return confirm('" + System.Web.HttpUtility.JavaScriptStringEncode(HyperlinkWarning) + "');");
			base.AddAttributesToRender(writer);
		}
	}
}
