using System;
using System.Collections;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// View > More Views: the views of the open file; Apply shows the chosen one in the main page
	/// (its script _Submit calls the opener's SwitchView with mpage, mppfile and viewname).
	/// </summary>
	public class MoreViews : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Label labelViews;
		protected ListBox listBoxViews;
		protected Button buttonApply;
		protected Button buttonCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string sMoreViews = "";
		protected string mppfile = "";
		protected string mpage = "";
		protected string viewname = "";
		protected string mError = "";
		protected MPPFile mpp;

		/// <summary>The page (under Views/) that shows a view of the screen type.</summary>
		public static string PageName(ScreenTypes screenType)
		{
			return Views.NameOfScreenType_get(screenType);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			Response.Expires = -1;
			mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
			Lang lang = mpp.Lang;
			sMoreViews = Utils.LangValue(lang, "kView_MoreViews", 1, false);
			labelViews.Text = Utils.LangValue(lang, "kView", 1, false) + ":";
			buttonApply.Text = Utils.LangValue(lang, "kOK", 1, false);
			buttonCancel.Text = Utils.LangValue(lang, "kCancel", 1, false);
			buttonCancel.Attributes["onclick"] = "window.close(); return false;";
			if (!IsPostBack)
			{
				ArrayList names = new ArrayList(mpp.Views.Keys);
				names.Sort(new NamesComparer());
				foreach (string name in names)
					listBoxViews.Items.Add(name);
				if (mpp.ActiveViewData != null)
					listBoxViews.SelectedValue = mpp.ActiveViewData.Name;
			}
		}

		protected void buttonApply_Click(object sender, EventArgs e)
		{
			ViewData view;
			if (listBoxViews.SelectedItem == null || !mpp.Views.TryGetValue(listBoxViews.SelectedValue, out view))
				return;
			viewname = view.Name;
			mpage = PageName(view.ScreenType);
			ClientScript.RegisterStartupScript(GetType(), "Submit", "_Submit();", true);
		}
	}
}
