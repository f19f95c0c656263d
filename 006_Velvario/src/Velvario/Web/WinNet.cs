using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Velvario.Web
{
	/// <summary>
	/// Logon to a network share (the server folders of "Server Link"). On Windows it adds the
	/// connection with the user's name and password (mpr.dll WNetAddConnection2); elsewhere the
	/// system mounts the shares, and the logon succeeds when the folder can be reached.
	/// </summary>
	public static class WinNet
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		class NetResource
		{
			public int Scope, Type = 1 /* RESOURCETYPE_DISK */, DisplayType, Usage;
			public string LocalName, RemoteName, Comment, Provider;
		}

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		static extern int WNetAddConnection2(NetResource resource, string password, string user, int flags);

		public static bool UseRecord(string path, string user, string password, string domain)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return Directory.Exists(path.Replace('\\', '/'));
			NetResource resource = new NetResource();
			resource.RemoteName = path;
			string account = (domain == null || domain == "") ? user : domain + "\\" + user;
			return WNetAddConnection2(resource, password, account, 0) == 0;
		}
	}
}
