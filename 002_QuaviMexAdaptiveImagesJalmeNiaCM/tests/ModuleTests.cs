using System.Collections.Generic;
using System.Linq;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Delivery;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Providers;
using TedGustaf.Episerver.AdaptiveImages.Rendering;
using Xunit;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void ServicesAreRegisteredOnlyWithCredentials()
        {
            using (var host = new Host())
            {
                Assert.NotNull(host.Get<IMediebankService>());
                Assert.NotNull(host.Get<BrameNex.Mediebank.Client.IAsynchronousClient>());
                Assert.NotNull(host.Get<BrameNex.Mediebank.Client.ISynchronousClient>());
            }
            var missing = Assert.ThrowsAny<System.Exception>(() => new Host(new Dictionary<string, string> { ["mediebank.ClientSecret"] = null }));
            Assert.Equal("QuaviMexMediebankException", missing.GetType().Name);
        }

        [Fact]
        public void ProviderIsRegisteredWhenEnabledAndRemovedOnUninitialize()
        {
            var host = new Host();
            Assert.IsType<MediebankAdaptiveImagesProvider>(host.Provider);
            host.Dispose();
            Assert.Null(host.Provider);
            using (var disabled = new Host(new Dictionary<string, string> { ["mediebank.Enabled"] = "false" })) Assert.Null(disabled.Provider);
        }

        [Fact]
        public void OptionsAreTheOrientationList()
        {
            using var host = new Host();
            Assert.Equal(new[] { "MedieBankorientationchoice", "orientation:horizontal", "orientation:vertical", "orientation:square" }, host.Provider.Options.Select(option => option.Id));
        }

        [Fact]
        public void SearchUsesQuerySelectedOptionAndPage()
        {
            using var host = new Host();
            var hits = host.Provider.Search("summer", new[] { new ImageProviderOption { Id = "orientation:square" } }, 1);
            Assert.Equal("mb-1002-mb", Assert.Single(hits).Id);
            Assert.Equal(4, host.Provider.Search(null).Count());
            Assert.Empty(host.Provider.Search(null, null, 2));
        }

        [Fact]
        public void GetMapsMetadataAndAnUnknownIdGivesNull()
        {
            using var host = new Host();
            var asset = host.Provider.Get("ntb-2002-ntb");
            Assert.Equal(("Forest trail", "forest-trail.jpg", 48, 32), (asset.Name, asset.Filename, asset.Width, asset.Height));
            Assert.Null(host.Provider.Get("ntb-9999-ntb"));
            var description = host.Provider.Get("mb-1003-mb").Description;
            Assert.Contains("festival&#39;s first night", description);
            Assert.Contains(">(&#197;pne i bildebank)</a>", description);
        }

        [Fact]
        public void DownloadGivesBytesAndMimeType()
        {
            using var host = new Host();
            var data = host.Provider.Download("ntb-2001-ntb");
            Assert.Equal(("image/png", 454), (data.MimeType, data.Bytes.Length));
            Assert.Null(host.Provider.Download("ntb-9999-ntb"));
        }

        [Fact]
        public void SavingFillsOnlyEmptyAltTextsOfMediebankImages()
        {
            ArticlePage Page() => new ArticlePage
            {
                MainImage = new SingleImage { Id = "mb-1001-mb", Provider = "RALROVAN" },
                TopImage = new AdaptiveImage
                {
                    Small = new SingleImage { Id = "mb-1003-mb", Provider = "RALROVAN" },
                    Medium = new SingleImage { Id = "mb-1004-mb", Provider = "other" },
                    Large = new SingleImage { Id = "mb-1004-mb", Provider = "RALROVAN", AlternateText = "Kept" },
                },
            };
            string[] AltTexts(ArticlePage page) => new[] { page.MainImage.AlternateText, page.TopImage.Small.AlternateText, page.TopImage.Medium.AlternateText, page.TopImage.Large.AlternateText };

            using (var host = new Host())
            {
                var page = Page();
                host.Save(page);
                Assert.Equal(new[] { "People in front of a big screen", "A lit stage in front of a crowd", null, "Kept" }, AltTexts(page));
            }
            using (var host = new Host(new Dictionary<string, string> { ["mediebank.GetAlternateTextFromMediebank"] = "false" }))
            {
                var page = Page();
                host.Save(page);
                Assert.Equal(new[] { null, null, null, "Kept" }, AltTexts(page));
            }
        }
    }

    public class CloudflareTests
    {
        private static string Url(int width, int height, CropSettings crop, int renderWidth, string filename = "photo.jpg")
        {
            using var host = new Host();
            var image = new SingleImage { Id = "mb-1001-mb", Provider = "RALROVAN", Width = width, Height = height, Filename = filename };
            return host.Get<IAdaptiveImageUrlBuilder>().GetImageUrl(new ImageRenderSettings(image, crop).ResizeToWidth(renderWidth));
        }

        [Fact]
        public void CropByCoordinatesTrimsEachEdge()
        {
            Assert.Equal("https://www.example.com/cdn-cgi/image/f=auto,trim=2;8;2;4,w=24,sharpen=0/https://images.example.com/adaptive-images/RALROVAN/mb-1001-mb/photo.jpg?",
                Url(48, 32, new CropSettings { Left = 4, Top = 2, Right = 40, Bottom = 30, Width = 36, Height = 28 }, 24));
            Assert.Contains("trim=400;800;400;800,", Url(15000, 10000, new CropSettings { Left = 1000, Top = 500, Right = 14000, Bottom = 9500, Width = 13000, Height = 9000 }, 800));
        }

        [Fact]
        public void CropByAspectLetsTheCdnCoverFit()
        {
            Assert.Equal("https://www.example.com/cdn-cgi/image/f=auto,fit=cover,w=800,h=800,g=auto,sharpen=0/https://images.example.com/adaptive-images/RALROVAN/mb-1001-mb/photo.jpg?",
                Url(4000, 3000, new CropSettings { Width = 1000, Height = 1000 }, 800));
        }

        [Fact]
        public void ResizeTakesAMissingFileNameFromMediebank()
        {
            Assert.Equal("https://www.example.com/cdn-cgi/image/f=auto,w=24,sharpen=0/https://images.example.com/adaptive-images/RALROVAN/mb-1001-mb/election-night.jpg?",
                Url(48, 32, null, 24, filename: null));
        }

        [Fact]
        public void LargeOriginalsAreScaledToMaxAreaThenMaxDimension()
        {
            Assert.EndsWith("/mb-1001-mb/photo.jpg?width=11547&height=8660", Url(12000, 9000, null, 800));
            Assert.EndsWith("/mb-1001-mb/photo.jpg?width=12000&height=8000", Url(15000, 10000, null, 800));
        }

        [Fact]
        public void TheAddOnsBuilderStaysWhenCloudflareIsOff()
        {
            using var host = new Host(new Dictionary<string, string> { ["mediebank.EnableCloudflare"] = "false" });
            Assert.IsType<DefaultUrlBuilder>(host.Get<IAdaptiveImageUrlBuilder>());
        }
    }
}
