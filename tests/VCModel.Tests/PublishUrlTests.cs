/*
 * Checks that GetPublishSiteUrl ends a publish link with the site's AutoId, and adds the GetMD5_16
 * hash of PasswordByBrowse only when the second argument is true and a password is set, never the
 * plain text.
 */
using Evrinia.K12VC.Model;
using TorsaRen.Extend;
using Xunit;

namespace VCModel.Tests
{
    public class PublishUrlTests
    {
        [Fact]
        public void PublishUrl_CarriesSiteIdAndHashedPassword()
        {
            var site = new EnVCSolutionPublishSite { AutoId = 7, PasswordByBrowse = "secret" };
            Assert.EndsWith("?Id=7", K12VCTSWebSite.GetPublishSiteUrl(site, false));
            var url = K12VCTSWebSite.GetPublishSiteUrl(site, true);
            Assert.EndsWith("?Id=7&Pwd=" + "secret".GetMD5_16(), url);
            Assert.DoesNotContain("secret", url);
            site.PasswordByBrowse = null;
            Assert.EndsWith("?Id=7", K12VCTSWebSite.GetPublishSiteUrl(site, true));
        }
    }
}
