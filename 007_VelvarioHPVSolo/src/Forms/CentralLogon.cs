/*
 * A modal dialog that logs on to a collaboration server through an embedded web browser. The
 * constructor loads localized texts, then checks the configured server URL and connection. Only
 * when no session cookie is stored yet does it set LogonNeeded and navigate the browser to a logon
 * page. Once the browser reaches the logon-done page, the first cookie pair is decoded and passed
 * to the collaboration object, and the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web;
using Microsoft.Win32;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Summary description for CentralLogon.
	/// </summary>
	public class CentralLogon : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser webBrowser;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblServer;
		/// <summary>
		/// Set only by CheckPreconditions during construction; stays false whenever a message box
		/// was shown instead.
		/// </summary>
		public bool LogonNeeded;

		[DllImport("wininet.dll", SetLastError=true)]
		public static extern int InternetQueryOption (IntPtr hInternet, int  dwOption, IntPtr buffer, ref int dwBufferLength);
		/// <summary>
		/// Queries wininet's connected state with a null handle into a 4-byte buffer. Returns true
		/// only when the user-disconnected bit 0x10 is set: flags 0x11 give true, 0x01 give false.
		/// </summary>
		private bool IsGlobalOffline()
		{
			bool bIsOffline = true;

			IntPtr buffer;
			int buffersize = 4;
			buffer = Marshal.AllocHGlobal(buffersize);
			try
			{
				InternetQueryOption(IntPtr.Zero,INTERNET_OPTION_CONNECTED_STATE,buffer,ref buffersize);
				bIsOffline = (Marshal.ReadInt32(buffer) & INTERNET_STATE_DISCONNECTED_BY_USER) != 0 ;
			}
			catch (DllNotFoundException)
			{
				// Without wininet (other systems than Windows) there is no offline mode to be in.
				bIsOffline = false;
			}
			Marshal.FreeHGlobal(buffer);

			return bIsOffline;
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]

		public struct INTERNET_CONNECTED_INFO 
		{
			public int dwConnectedState;
			public int dwFlags;
		} 

		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblServer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.webBrowser.Location = new System.Drawing.Point(8, 32);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScrollBarsEnabled = false;
			this.webBrowser.Size = new System.Drawing.Size(496, 216);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(432, 254);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 20);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(5, -1);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(488, 24);
			this.lblServer.TabIndex = 3;
			this.lblServer.Text = "Enter your logon information for server";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// CentralLogon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 285);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.webBrowser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CentralLogon";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Server Security Logon";
			this.ResumeLayout(false);

		}


		public CentralLogon()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run before CheckPreconditions, because the message texts shown there come from
			// here and stay null without Global.lang.
			SetLanguage();
			CheckPreconditions();
			if (LogonNeeded)
			{
				SetWebBrowser();		
			}
		}

		private const int INTERNET_OPTION_CONNECTED_STATE = 50;
		private const int INTERNET_STATE_DISCONNECTED_BY_USER = 0X10;

		private string mServer;
		private string mNoUrl;
		private string mConnectionError;


		/// <summary>
		/// Shows a message and leaves LogonNeeded false when no URL is usable (method index 1 or an
		/// empty URL), or when the connection test fails or wininet reports offline. Otherwise
		/// LogonNeeded becomes true only if no cookie is held.
		/// </summary>
		private void CheckPreconditions()
		{
			byte[]		pKey;
			MPPCentral.HRESULT		pResult;

			LogonNeeded = false;

			pKey = new byte[4];
			pKey[0]=6;

			if ( Global.app.AppSettings.CollaborateMethodIndex == 1 
				|| Global.app.AppSettings.CollaborateURL == string.Empty)
			{
				MessageBox.Show(mNoUrl, Global.app.Text);
				return;
			}
			pResult = Global.app.AppSettings.CollaborateMPP.TestConnection(Global.app.AppSettings.CollaborateURL, pKey);
			if (pResult.Code != 0 || IsGlobalOffline())
			{
				MessageBox.Show(mConnectionError, Global.app.Text);
				return;
			}
			if (Global.app.AppSettings.CollaborateMPP.mCookie == string.Empty)
			{
				LogonNeeded = true;
			}
		}

		/// <summary>
		/// Fills $URL$ in the label with the base URL, then appends the integrated-logon page or
		/// the other logon page depending on the Windows-user setting. The scripting object is set
		/// before navigating so the page can call it.
		/// </summary>
		private void SetWebBrowser()
		{
			string lURL;
			lURL=Global.app.AppSettings.CollaborateURL ;
			if (mServer != null)
				lblServer.Text = mServer.Replace("$URL$",lURL);
			if ( Global.app.AppSettings.CollaborateWindowsUser )
			{
				lURL += "/lgnintpj.asp";
			}
			else
			{
				lURL += "/lgnpspj.asp";
			}
			webBrowser.ObjectForScripting = new WindowExternal(Global.app.AppSettings.CollaborateUsername);
			webBrowser.Navigate(lURL );
			webBrowser.Focus();		
		}

		/// <summary>
		/// Exposed to page script as window.external. It returns the configured user name, a fixed
		/// name string and edition 1.
		/// </summary>
		public class WindowExternal
		{
			private string mUserName;
			public string userName()
			{
				return this.mUserName;
			}
			public string Name()
			{
				return "Microsoft Project";
			}
			public int Edition()
			{
				return 1;
			}

			public WindowExternal(string UserName)
			{
				mUserName = UserName;	
			}
		}

		
		/// <summary>
		/// Runs for every completed document, frames included. Cookie capture happens only when the
		/// URL contains the done-page path, compared in lower case.
		/// </summary>
		private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			if (e.Url.ToString().ToLower().IndexOf("/logon/mspjlogindone.asp")>=0)
			{
				string lCookie;
				lCookie = HttpUtility.UrlDecode(webBrowser.Document.Cookie);
				// Keeps only the text before the first semicolon, so "a=1; b=2" becomes "a=1". A
				// semicolon at index 0 leaves the string unchanged.
				if (lCookie.IndexOf(";")>0)
				{
					lCookie=lCookie.Substring(0,lCookie.IndexOf(";"));
				}
				Global.app.AppSettings.CollaborateMPP.SetCookie(lCookie,Global.app.AppSettings.CollaborateURL);
				this.Close();

			}
		}

		private void SetLanguage()
		{
			if(Global.lang!=null)
			{
				this.Text = Global.lang.HPVDictionary["kFRMCentralLogon"].ToString() ;

				// Removes mnemonic ampersands, so "&Cancel" becomes "Cancel".
				this.btnCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString().Replace("&","");

				mServer = Global.lang.HPVDictionary["kFRMCentralLogon_Server"].ToString() ;
				mNoUrl = Global.lang.HPVDictionary["kFRMCentralLogon_NoURL"].ToString() ;
				mConnectionError = Global.lang.HPVDictionary["kFRMCentralLogon_MsgErrConnection"].ToString() ;

			}
		}
		
	}
}
