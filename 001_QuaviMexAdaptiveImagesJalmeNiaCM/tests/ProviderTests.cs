using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AdaptiveImages.Providers;
using EPiServer.Web;
using Microsoft.Extensions.DependencyInjection;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using Xunit;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Tests
{
    public class ProviderTests
    {
        [Fact]
        public void AddMediebankRegistersTheProviderOnlyWhenEnabled()
        {
            Assert.Equal("RALROVAN", new Host().Provider.Name);
            Assert.Null(new Host(new Dictionary<string, string> { ["MediebankConfiguration:Enabled"] = "false" }).Provider);
            Assert.Null(new Host(new Dictionary<string, string> { ["MediebankConfiguration:Enabled"] = null, ["MediebankConfiguration:ClientId"] = null, ["MediebankConfiguration:ClientSecret"] = null, ["MediebankConfiguration:BaseAddress"] = null, ["MediebankConfiguration:AuthorizationUrl"] = null }).Provider);
        }

        [Fact]
        public void TokensAreCachedPerSiteAndRenewedAfterExpiry()
        {
            var host = new Host(new Dictionary<string, string>
            {
                ["MediebankConfiguration:Sites:0:Domain"] = "localhost:8080",
                ["MediebankConfiguration:Sites:0:ClientId"] = "example-client-2",
                ["MediebankConfiguration:Sites:0:ClientSecret"] = "wrong",
            }, site: "other:80");
            var tokens = host.Services.GetRequiredService<IAccessTokenManager>();
            var first = tokens.GetAccessToken();
            Assert.Equal(first, tokens.GetAccessToken());
            host.Clock.Now = DateTime.Now.AddHours(2);
            Assert.NotEqual(first, tokens.GetAccessToken());

            // The Sites entry wins for its own domain, here with a secret that the server refuses.
            SiteDefinition.Current.SiteUrl = new Uri("http://localhost:8080/");
            Assert.Throws<QuaviMexMediebankException>(() => tokens.GetAccessToken());
        }

        [Fact]
        public void OptionsComeFromFacetsOrTheOrientationList()
        {
            var facets = new Host(new Dictionary<string, string> { ["MediebankConfiguration:DropDownOption"] = "Facets" }).Provider.Options;
            Assert.Equal(new[] { "all imaes", "categories", "albums" }, facets.Select(option => option.Id));
            Assert.Equal(new[] { "all Albums", "albums:1", "albums:2" }, facets[2].Children.Select(option => option.Id));

            var orientation = new Host().Provider.Options;
            Assert.Equal(new[] { "MedieBankorientationchoice", "orientation:horizontal", "orientation:vertical", "orientation:square" }, orientation.Select(option => option.Id));
        }

        [Fact]
        public void SearchUsesQuerySelectedOptionAndPage()
        {
            var provider = new Host().Provider;
            var hits = provider.Search("summer", new[] { new ImageProviderOption { Id = "categories:culture" }, new ImageProviderOption { Id = "orientation:vertical" } }, 1).ToList();
            Assert.Equal("mb-1003-mb", Assert.Single(hits).Id);
            Assert.Equal(4, provider.Search(null, null, 1).Count());
            Assert.Empty(provider.Search(null, null, 2));
        }

        [Fact]
        public void GetMapsMetadataToAnAsset()
        {
            var asset = new Host().Provider.Get("mb-1002-mb");
            Assert.Equal(("City square", "city-square.png", 32, 32, 358L), (asset.Name, asset.Filename, asset.Width, asset.Height, asset.Filesize));
            Assert.Contains("<b>Keywords:</b> city, summer", asset.Description);
            Assert.EndsWith("/media/v1/mb/download/mb-1002", asset.Thumbnail);
        }

        [Fact]
        public void DownloadGivesBytesAndMimeType()
        {
            EPiServer.Logging.LogManager.MinimumLevel = EPiServer.Logging.Level.Debug;
            try
            {
                var data = new Host().Provider.Download("mb-1001-mb");
                Assert.Equal(("image/jpeg", 346), (data.MimeType, data.Bytes.Length));
            }
            finally
            {
                EPiServer.Logging.LogManager.MinimumLevel = EPiServer.Logging.Level.Warning;
            }
        }

        [Fact]
        public async Task AsyncFormsAnswerLikeTheSyncOnes()
        {
            var provider = new Host().Provider;
            Assert.Equal(2, (await provider.SearchAsync("nature")).Count + (await provider.SearchAsync("summer")).Count);
            Assert.Equal("Ski jump", (await provider.GetAsync("mb-1004-mb")).Name);
            Assert.Equal(340, (await provider.DownloadAsync("mb-1004-mb")).Bytes.Length);
            Assert.EndsWith("/media/v1/ntb/download/ntb-2001", await provider.GetUrlAsync("ntb-2001-ntb"));
        }

        [Fact]
        public async Task UpdateAndUploadAreNotSupported()
        {
            var provider = new Host().Provider;
            Assert.Throws<NotSupportedException>(() => provider.Update(new ImageProviderAsset()));
            Assert.Throws<NotSupportedException>(() => provider.Upload(new ImageProviderAsset(), new ImageProviderAssetData()));
            await Assert.ThrowsAsync<NotSupportedException>(() => provider.UpdateAsync(new ImageProviderAsset()));
            await Assert.ThrowsAsync<NotSupportedException>(() => provider.UploadAsync(new ImageProviderAsset(), new ImageProviderAssetData()));
        }

        [Fact]
        public void FailuresBecomeQuaviMexMediebankException()
        {
            var provider = new Host().Provider;
            Assert.Throws<QuaviMexMediebankException>(() => provider.Get("mb-9999-mb"));
            Assert.Throws<QuaviMexMediebankException>(() => provider.Download("mb-9999-mb"));

            var refused = new Host(new Dictionary<string, string> { ["MediebankConfiguration:ClientSecret"] = "wrong" }).Provider;
            Assert.Throws<QuaviMexMediebankException>(() => refused.Search("summer"));

            var withoutCredentials = new Host(new Dictionary<string, string> { ["MediebankConfiguration:ClientId"] = null }).Provider;
            Assert.Empty(withoutCredentials.Search("summer"));
            Assert.IsType<InvalidOperationException>(Assert.Throws<QuaviMexMediebankException>(() => withoutCredentials.Get("mb-1002-mb")).InnerException);
        }

        [Fact]
        public void ImageIdsSplitAtTheLastHyphen()
        {
            var service = new Host().Services.GetRequiredService<IMediebankService>();
            var parts = service.GetImageIdParts("abc-123-news");
            Assert.Equal(("abc-123", "news"), (parts.Id, parts.Archive));
            Assert.Equal(("", "news"), (service.GetImageIdParts("news").Id, service.GetImageIdParts("news").Archive));
            Assert.Null(service.GetImageIdParts(" "));
        }
    }
}
