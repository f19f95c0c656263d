using System;
using ViewerCentral;
using Xunit;

namespace Velvario.Tests
{
    // The IIS metabase is absent here (Mono's DirectoryEntry takes only ldap:// paths), so each
    // call runs to the fallback its code gives for a failed read.
    public class ViewerCentralTests
    {
        [Fact]
        public void SiteQueriesFallBackWhenTheMetabaseCannotBeRead()
        {
            var iis = new IISUtils();
            Assert.Equal("", iis.GetStringSites());
            Assert.Empty(iis.GetSortedListSites());
            Assert.Equal("1", iis.GetSiteID("Default Web Site"));
        }

        [Fact]
        public void InstallFilterRejectsAnInstallFlagThatIsNotABoolean()
        {
            Assert.Throws<FormatException>(() =>
                new IISUtils().InstallFilterByName("", "Filter", "desc", "/tmp/f.dll", "maybe"));
        }
    }
}
