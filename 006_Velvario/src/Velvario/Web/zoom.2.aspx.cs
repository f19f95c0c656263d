/*
 * Code-behind for a page with five OK/Cancel input button pairs. Each load resets m_fDone to false
 * and then calls LoadLocalize.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	public class Migrated_Zoom : MetaPage
	{
		protected HtmlForm Form1;
		protected HtmlInputButton cmdOK1;
		protected HtmlInputButton cmdCancel1;
		protected HtmlInputButton cmdOK2;
		protected HtmlInputButton cmdCancel2;
		protected HtmlInputButton cmdOK3;
		protected HtmlInputButton cmdCancel3;
		protected HtmlInputButton cmdOK4;
		protected HtmlInputButton cmdCancel4;
		protected HtmlInputButton cmdOK5;
		protected HtmlInputButton cmdCancel5;

		protected void Page_Load(object sender, EventArgs e)
		{
			// This runs on every request, postbacks included, before LoadLocalize is called.
			m_fDone = false;
			LoadLocalize();
		}
	}
}
