/*
 * Handles the logon form's OK button. When a server path is given, it searches Passwords.txt for
 * the first line that yields a PasswordInfo for the entered user, stores that in
 * Session["PasswordInfo"] and calls a client callback with its concatenated info. Otherwise it
 * alerts an error and clears the form.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Security.Cryptography;



namespace Velvario.Web
{
	public partial class ServerLinkLogon :Page
	{
		protected string Item = "";

		protected void buttonOK_Click(object sender, EventArgs e)
		{
			LinkUser user = new LinkUser(textUser.Text, textPassword.Text, textDomain.Text);
			bool worked = true;
			string mError = "";
			if(textPath.Text.Length > 0)
			{
				// Any files can be opened, no check is neccesary
				if(!worked)
					mError = "User doesn't have permissions to access this server";
			}
			else
				mError = "Server path wasn't specified";
			if(worked)
			{
				string script;
                PasswordInfo m = null;
                string mPasswordsFile = Server.MapPath("~/Passwords.txt");
                // Each line is tried in turn, and the loop stops at the first one whose
                // PasswordInfo has a non-null mInfo. When none does, m holds the last line's
                // result, or null for an empty file.
                StreamReader file = new System.IO.StreamReader(mPasswordsFile);
                string line;
                while ((line = file.ReadLine()) != null)
                {
                    m = new PasswordInfo(Package.SecureSite, user, line);
                    if (m.mInfo != null)
                    {
                        break;
                    }
                }
                if (m != null && m.mInfo != null)
                {
                    if (Request["HPVCallbackFunction"] != null)
                        script = Request["HPVCallbackFunction"];
                    else
                        script = "OnLogon";
                    Item = m.ConcatInfo();
                    // The callback name is split on dots and walked from window. For "a.b.c", o
                    // ends as window.a.b and f as window.a.b.c, so f is called with its owner as
                    // this and Item as its only argument.
                    script = "var o = window, f = window, p = '" + HttpUtility.JavaScriptStringEncode(script) + "'.split('.');"
                        + " for (var i = 0; i < p.length; i++) { o = f; f = f[p[i]]; }"
                        + " f.call(o, '" + HttpUtility.JavaScriptStringEncode(Item) + "')";
                    Session["PasswordInfo"] = m;
                    Page.RegisterStartupScript("PASSIFY", "<SCRIPT LANGUAGE=javascript>" + script + ";</script>");
                    file.Close();
                }
                else
                {
                    file.Close();
				    worked = false;
				    mError = "User doesn't have permissions to use Passify";
                }
			}
			if(!worked)
			{
				string mMessage = mError.Replace("\r\n", new string((char)(13), 1) + new string((char)(10), 1));
				// Quotes become hex escapes so the message stays inside the single-quoted alert
				// string.
				mMessage = mMessage.Replace("'", "\\x27");
				mMessage = mMessage.Replace("\"", "\\x22");
				// Enter then triggers proxy_uOK_Click, and the fields are cleared for a new
				// attempt.
				Page.RegisterStartupScript("PASSIFY", "<SCRIPT LANGUAGE=javascript>window.document.onkeydown= new Function('if(window.event.keyCode == 13) proxy_uOK_Click();');alert('" + mMessage + "');</script>");
				textUser.Text = "";
				textDomain.Text = "";
				textPassword.Text = "";
				textUser.Focus();
			}
		}
	}
}
