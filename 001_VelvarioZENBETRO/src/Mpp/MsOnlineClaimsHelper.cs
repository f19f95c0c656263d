using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.SharePoint.Client;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Claims-based sign-on for Project Online / SharePoint Online: signs the user on at the sign-in
	/// service and keeps the cookies it hands back for the host, for the client object model's
	/// requests (clientContext_ExecutingWebRequest) and for ClaimsWebClient.
	/// </summary>
	public class MsOnlineClaimsHelper
	{
		/// <summary>
		/// The sign-in service's address: the program's appSettings key "MsOnlineSignInUrl", or as set here.
		/// </summary>
		public static string SignInUrl = ConfigurationManager.AppSettings["MsOnlineSignInUrl"];

		private readonly CookieContainer cookies = new CookieContainer();

		public MsOnlineClaimsHelper(string host, string username, string password)
			: this(new Uri(host), username, password)
		{
		}

		/// <summary>
		/// Posts the user name and password to the sign-in service; a refused sign-on throws its error.
		/// </summary>
		public MsOnlineClaimsHelper(Uri host, string username, string password)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(SignInUrl);
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			request.CookieContainer = new CookieContainer();
			byte[] data = Encoding.UTF8.GetBytes("user=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password));
			using (Stream s = request.GetRequestStream())
				s.Write(data, 0, data.Length);
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				foreach (Cookie cookie in response.Cookies)
					cookies.Add(host, new Cookie(cookie.Name, cookie.Value));
		}

		public CookieContainer CookieContainer
		{
			get { return cookies; }
		}

		public void clientContext_ExecutingWebRequest(object sender, WebRequestEventArgs e)
		{
			e.WebRequestExecutor.WebRequest.CookieContainer = cookies;
		}
	}
}
