using System;
using System.Net;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Derived WebClient class that adds support for Claims-based authentication for Sharepoint Online / Office 365
	/// </summary>
	public class ClaimsWebClient : WebClient
	{
		private readonly MsOnlineClaimsHelper _claimsHelper;

		/// <summary>
		/// Initializes a new instance of the Velvario.ZENBETRO.Mpp.ClaimsWebClient class
		/// </summary>
		public ClaimsWebClient(Uri host, string username, string password)
		{
			// One helper per client, so every request from this client shares its cookie
			// container.
			_claimsHelper = new MsOnlineClaimsHelper(host, username, password);
		}

		/// <summary>
		/// Creates a new web request from the provided address and sets its cookie container
		/// </summary>
		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest webRequest = base.GetWebRequest(address);
			// Only HTTP requests carry cookies. Other request types are returned unchanged.
			if ((webRequest is HttpWebRequest))
			{
				(webRequest as HttpWebRequest).CookieContainer = _claimsHelper.CookieContainer;
			}
			return webRequest;
		}
	}
}
