/*
 * Lets a user see the current license type and enter a new license key. Page_Load reads the
 * license type and error that earlier code stored in Session. SetLanguage then loads the language
 * table and fills the labels from it. btnAccept_Click checks a typed key and, if it is accepted,
 * saves it and writes it to the configuration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO;

namespace Velvario.Web
{
	public class License : System.Web.UI.Page
	{
		#region Profile & Application Access 
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		#endregion

		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblLicenseTypeText;
		protected System.Web.UI.WebControls.Label lblLicenseType;
		protected System.Web.UI.WebControls.Label lblGetLicense;
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.WebControls.Button btnAccept;
		protected System.Web.UI.WebControls.Label lblNotValid;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvKey;
		protected System.Web.UI.WebControls.HyperLink hlClose;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		
		LicenseManagement.LicenseTypes mLT;
		LicenseManagement.LicenseError mErr;
		Velvario.ZENBETRO.Mpp.Lang lang;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Both Session entries must be set before this page is requested, because unboxing a
			// missing value to an enum throws.
			mLT = (LicenseManagement.LicenseTypes)Session["LicenseType"];
			mErr = (LicenseManagement.LicenseError)Session["LicenseError"];
			// Runs on every request, postbacks included, so lang is loaded before btnAccept_Click
			// uses it.
			SetLanguage();
		}

		protected void btnAccept_Click(object sender, System.EventArgs e)
		{
			// An empty box leaves the page as SetLanguage filled it.
			if (tbKey.Text.Length==0)
				return;

			LicenseManagement.LicenseTypes l = LicenseManagement.ValidateUnencodedKey(tbKey.Text);
			if (l!=LicenseManagement.LicenseTypes.NotValid)
			{
				// Any type other than NotValid counts as accepted, and the key is stored both by
				// SaveLicense and in the configuration.
				LicenseManagement.SaveLicense(tbKey.Text);
				LicenseManagement.UpdateConfig(tbKey.Text);
				lblNotValid.Text = Utils.LangValue(lang, "kLicense_Text1");
				lblNotValid.Visible = true;
			}
			else
			{
				lblNotValid.Text = Utils.LangValue(lang, "kLicense_Text2");
				lblNotValid.Visible = true;
			}

			// Overwrites the type SetLanguage took from Session, so the label shows the result for
			// the key just checked, NotValid included.
			lblLicenseType.Text = l.ToString();
		}

		private void SetLanguage()
		{
			string sLang = Utils.GetDefaultLanguage(this);
			Utils.LoadLanguage(ref lang, this, ref sLang);

			lblLicenseTypeText.Text = Utils.LangValue(lang, "kFRMRegister_CurrentLicenseType")+":";
			lblLicenseType.Text = mLT.ToString();
			lblGetLicense.Text = Utils.LangValue(lang, "kFRMRegister_GetLicense", 1, false);
			rfvKey.ErrorMessage = Utils.LangValue(lang, "kLicense_Text3");
			string s = "";
			// Sessions-exceeded text gets %1 replaced by MaxUsers and expiry gets its own text.
			// Any other error except LICENSE_OK shows the enum name, and LICENSE_OK leaves the
			// label empty.
			switch(mErr)
			{
				case LicenseManagement.LicenseError.LICENSE_SESSIONS_EXCEDEED:
					s = Utils.LangValue(lang, "kLicense_Text4").Replace("%1", LicenseManagement.MaxUsers.ToString());
					break;
				case LicenseManagement.LicenseError.LICENSE_SUBSCRIPTION_EXPIRED:
					s = Utils.LangValue(lang, "kLicense_Text5");
					break;
				default:
					if (mErr!=LicenseManagement.LicenseError.LICENSE_OK)
						s = mErr.ToString();
					break;
			}
			lblError.Text = s;

			btnAccept.Text = Utils.LangValue(lang, "kOK_na");
		}
	}
}
