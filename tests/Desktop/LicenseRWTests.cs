using System;
using System.IO;
using System.Xml;
using Velvario.HPV_Solo.License;
using Xunit;

namespace Velvario.Tests.Desktop
{
	// The licence rules the desktop start rests on (Solo.Main shows the licence form as a dialog
	// for LicenseTypes.Solo, runs on for HPVAction 1 or 2, and exits for an expired trial). Each
	// test keeps its own licence store in a temporary folder.
	public class LicenseRWTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "hpv-licence-" + Guid.NewGuid().ToString("N"));

		public LicenseRWTests()
		{
			LicenseRW.StorePath = Path.Combine(folder, "License.xml");
		}

		public void Dispose()
		{
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		private void WriteStore(string content)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(LicenseRW.StorePath, content);
		}

		private void WriteTrialStartedDaysAgo(int days)
		{
			WriteStore("<License FirstRun=\"" + DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd") + "\" />");
		}

		[Fact]
		public void FirstStartRecordsTheTrialAndShowsTheLicenceDialog()
		{
			Assert.Equal(LicenseRW.LicenseTypes.Solo, LicenseRW.UpdateLicense());
			Assert.True(File.Exists(LicenseRW.StorePath));
			Assert.Equal(30, LicenseRW.RemainingViews);
			// The try button's HPVAction (1) is one of the two that Solo.Main runs on.
			Assert.Equal(1, (int)LicenseRW.LicenseTypes.Solo);
			Assert.Equal(2, (int)LicenseRW.LicenseTypes.Lite);
		}

		[Fact]
		public void TrialDaysAreCountedFromTheFirstStartUntilItExpires()
		{
			WriteTrialStartedDaysAgo(10);
			Assert.Equal(LicenseRW.LicenseTypes.Trial, LicenseRW.UpdateLicense());
			Assert.Equal(20, LicenseRW.RemainingViews);

			WriteTrialStartedDaysAgo(29);
			Assert.Equal(LicenseRW.LicenseTypes.Trial, LicenseRW.GetLicenses());
			Assert.Equal(1, LicenseRW.RemainingViews);

			WriteTrialStartedDaysAgo(30);
			string before = File.ReadAllText(LicenseRW.StorePath);
			Assert.Equal(LicenseRW.LicenseTypes.Expired, LicenseRW.UpdateLicense());
			Assert.Equal(0, LicenseRW.RemainingViews);
			// Another start does not begin a new trial.
			Assert.Equal(before, File.ReadAllText(LicenseRW.StorePath));
		}

		[Fact]
		public void AStoreThatCannotBeReadOrStartsInTheFutureGivesNoTrial()
		{
			WriteTrialStartedDaysAgo(-5);
			Assert.Equal(LicenseRW.LicenseTypes.Expired, LicenseRW.UpdateLicense());

			WriteStore("not a licence");
			Assert.Equal(LicenseRW.LicenseTypes.Expired, LicenseRW.UpdateLicense());
			Assert.Equal(0, LicenseRW.RemainingViews);
			Assert.Equal("not a licence", File.ReadAllText(LicenseRW.StorePath));
		}

		[Fact]
		public void RegistrationRefusesKeysThePublisherDidNotSign()
		{
			WriteTrialStartedDaysAgo(40);
			string forged = Convert.ToBase64String(new byte[256]);

			Assert.False(LicenseRW.Register("Jane Doe", forged));
			Assert.False(LicenseRW.Register("Jane Doe", "not base64!"));
			Assert.False(LicenseRW.Register("", ""));
			Assert.Equal(LicenseRW.LicenseTypes.Expired, LicenseRW.GetLicenses());

			// A registration written into the store by hand is checked as well.
			WriteStore("<License FirstRun=\"" + DateTime.Today.AddDays(-40).ToString("yyyy-MM-dd") +
				"\"><Registration Name=\"Jane Doe\" Key=\"" + forged + "\" /></License>");
			Assert.Equal(LicenseRW.LicenseTypes.Expired, LicenseRW.GetLicenses());
		}
	}
}
