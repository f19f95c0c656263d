using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Velvario.HPV_Solo.License
{
	/// <summary>
	/// Reads and writes the desktop program's licence. Without a registration the program runs as
	/// a trial for TrialDays days from its first start, then the trial is expired. A registration
	/// is a user name and a key that the publisher signs with its private key; it is checked here
	/// against the publisher's public key, so this program can check keys but cannot make one.
	/// The licence is kept in License.xml in the user's application data folder.
	/// </summary>
	public class LicenseRW
	{
		/// <summary>
		/// The licence states. The values are also the licence form's HPVAction codes (1 try, 2
		/// run with the full licence). Solo.cs names the same two values by edition: Solo for the
		/// trial (the licence form is shown as a dialog) and Lite for the full licence (it is
		/// shown as a splash).
		/// </summary>
		public enum LicenseTypes
		{
			Expired = 0,
			Trial = 1,
			Complete = 2,
			Solo = Trial,
			Lite = Complete
		}

		/// <summary>
		/// Length of the trial in days, counted from the first start.
		/// </summary>
		public const int TrialDays = 30;

		/// <summary>
		/// The file that holds the licence.
		/// </summary>
		public static string StorePath = Path.Combine(Path.Combine(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velvario"), "HPV Solo"), "License.xml");

		private const string PublisherKey =
			"<RSAKeyValue><Modulus>obHIlzjyjyJUdk1s6S77FyI49c+8un59gi6P+3WqFnWExc1r20fspScLMsx0IMVdNLAosrL+5M7jNUShUsduqaaPKQ+efRQ4/b86faypOtnoousYviEl3Ikh2KFL7a0wpWATHRy57INsR1XdJOmdwDvnkUhXBuHEiY4TExU4KTI7tQynL3OiDMVkL3HyTFcLgPdE0fDIEGYJNmCTVhVAtRF2uAx+QNvHpw4CYRJ5HChVrPr3ml1Wyxq8pxEMAvKNbqmpOhitZSFo3urMk8Rw0yCtSiCL4oL05YxZhXHFzmgW41btix5mxK+FoBmtYa6LOKLjQY470q2UcU+H9+nM5w==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		/// <summary>
		/// Called once per start: on the first start it records the start of the trial. Returns
		/// the licence.
		/// </summary>
		public static LicenseTypes UpdateLicense()
		{
			if (!File.Exists(StorePath))
			{
				XmlDocument store = new XmlDocument();
				store.AppendChild(store.CreateElement("License"));
				store.DocumentElement.SetAttribute("FirstRun", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
				Save(store);
			}
			return GetLicenses();
		}

		/// <summary>
		/// Reads the licence without changing it.
		/// </summary>
		public static LicenseTypes GetLicenses()
		{
			XmlDocument store = Load();
			if (store == null)
				return File.Exists(StorePath) ? LicenseTypes.Expired : LicenseTypes.Trial;

			XmlElement registration = (XmlElement)store.DocumentElement.SelectSingleNode("Registration");
			if (registration != null && IsValidKey(registration.GetAttribute("Name"), registration.GetAttribute("Key")))
				return LicenseTypes.Complete;

			return RemainingViews > 0 ? LicenseTypes.Trial : LicenseTypes.Expired;
		}

		/// <summary>
		/// Days left in the trial, from TrialDays on the first day down to 0. A store that cannot
		/// be read, or that dates the trial's start after today, leaves none.
		/// </summary>
		public static int RemainingViews
		{
			get
			{
				if (!File.Exists(StorePath))
					return TrialDays;
				XmlDocument store = Load();
				DateTime firstRun;
				if (store == null || !DateTime.TryParseExact(store.DocumentElement.GetAttribute("FirstRun"), "yyyy-MM-dd",
					CultureInfo.InvariantCulture, DateTimeStyles.None, out firstRun))
					return 0;
				int used = (DateTime.Today - firstRun).Days;
				if (used < 0)
					return 0;
				return Math.Max(0, TrialDays - used);
			}
		}

		/// <summary>
		/// Stores the registration if key is the publisher's signature of name; returns whether it
		/// is.
		/// </summary>
		public static bool Register(string name, string key)
		{
			name = name == null ? "" : name.Trim();
			key = key == null ? "" : key.Trim();
			if (!IsValidKey(name, key))
				return false;

			XmlDocument store = Load();
			if (store == null)
			{
				store = new XmlDocument();
				store.AppendChild(store.CreateElement("License"));
			}
			XmlElement registration = (XmlElement)store.DocumentElement.SelectSingleNode("Registration");
			if (registration == null)
				registration = (XmlElement)store.DocumentElement.AppendChild(store.CreateElement("Registration"));
			registration.SetAttribute("Name", name);
			registration.SetAttribute("Key", key);
			Save(store);
			return true;
		}

		/// <summary>
		/// Whether key (base64) is the publisher's RSA signature (SHA-256, PKCS#1) of the UTF-8
		/// bytes of name.
		/// </summary>
		public static bool IsValidKey(string name, string key)
		{
			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(key))
				return false;
			byte[] signature;
			try
			{
				signature = Convert.FromBase64String(key);
			}
			catch (FormatException)
			{
				return false;
			}
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(PublisherKey);
				return rsa.VerifyData(Encoding.UTF8.GetBytes(name), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
		}

		/// <summary>
		/// The store, or null when it is missing or cannot be read.
		/// </summary>
		private static XmlDocument Load()
		{
			try
			{
				XmlDocument store = new XmlDocument();
				store.XmlResolver = null;
				store.Load(StorePath);
				return store.DocumentElement != null && store.DocumentElement.Name == "License" ? store : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static void Save(XmlDocument store)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
			store.Save(StorePath);
		}
	}
}
