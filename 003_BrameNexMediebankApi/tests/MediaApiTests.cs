/*
 * Runs MediaApi and FacetsApi against the server that MediebankServer points to. The tests list,
 * filter and page items, read one item, and fetch download links and bytes. They also upload a
 * file with texts, patch it, register an article usage and read facets. They check that failing
 * statuses come back as ApiException, with the HTTP status as ErrorCode. Expected ids and counts
 * depend on the data the server holds for the archives "mb" and "ntb". Uploads and patches act
 * only on items the tests upload themselves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BrameNex.Mediebank.Api.Tests
{
    public class MediaApiTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test fetches a fresh token through
        /// MediebankServer.Configuration.
        /// </summary>
        private readonly MediaApi _api = new MediaApi(MediebankServer.Configuration());

        [Fact]
        public void ListFiltersSortsAndPages()
        {
            var page = _api.MediaV1ArchiveGet("mb", limit: 1, offset: 1, sort: "uploaded:desc", query: "summer");
            // Count covers the hits on all pages, so two items match "summer". Limit 1 with offset
            // 1 returns only the second of them in uploaded-descending order.
            Assert.Equal(2, page.Page.Count);
            Assert.Equal("mb-1002", Assert.Single(page.Data).Id);
            // The 512 preview URL ends in the download route for the same id.
            Assert.EndsWith("/media/v1/mb/download/mb-1002", page.Data[0].Previews.Var512.Url);

            // Categories and albums are lists. Of the items meeting all these filters together,
            // only mb-1003 is expected.
            var filtered = _api.MediaV1ArchiveGet("mb", sort: "headline:asc", categories: new List<string> { "culture", "sport" }, albums: new List<int> { 2 }, orientation: "vertical");
            Assert.Equal(new[] { "mb-1003" }, filtered.Data.Select(media => media.Id));
        }

        [Fact]
        public async Task GetReadsOneItemsMetadata()
        {
            var media = (await _api.MediaV1ArchiveIdGetAsync("ntb", "ntb-2001")).Data;
            Assert.Equal("Fjord", media.Headline);
            Assert.Equal(("fjord.png", "image/png", 32, 48), (media.File.OriginalFilename, media.File.MimeType, media.File.Width, media.File.Height));
        }

        [Fact]
        public void DownloadListsALinkPerId()
        {
            // The body is text with one link per line, and each link ends in an id, in the order
            // asked for.
            var links = _api.MediaV1ArchiveDownloadGet("mb", new List<string> { "mb-1001", "mb-1004" }).Split('\n');
            Assert.Equal(new[] { "mb-1001", "mb-1004" }, links.Select(link => link.Split('/').Last()));
        }

        [Fact]
        public void DownloadByIdGivesTheImageBytes()
        {
            // The WithHttpInfo form returns the whole ApiResponse, and the test expects its Data
            // to be a MemoryStream holding the body.
            var response = _api.MediaV1ArchiveDownloadIdGetWithHttpInfo("mb", "mb-1004");
            var bytes = ((MemoryStream)response.Data).ToArray();
            Assert.Equal(340, bytes.Length);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, bytes.Take(2));
        }

        [Fact]
        public void UploadStoresFileAndTexts()
        {
            var id = Upload(new EditMedia { Headline = "Uploaded", AltTextAccessibility = "A test square" });
            var media = _api.MediaV1ArchiveIdGet("ntb", id).Data;
            Assert.Equal(("Uploaded", "A test square"), (media.Headline, media.AltTextAccessibility));
            // The width and height come from the header bytes written in Upload.
            Assert.Equal((5, 3), (media.File.Width, media.File.Height));
        }

        [Fact]
        public void PatchChangesTheItem()
        {
            // Null data uploads the file with no texts, so the patch below is the only source of
            // the alt text and keywords.
            var id = Upload(null);
            var result = _api.MediaV1ArchiveIdPatch("ntb", id, altTextAccessibility: "New text", keywords: new List<string> { "a", "b" });
            Assert.Equal(id, result.Id);
            var media = _api.MediaV1ArchiveIdGet("ntb", id).Data;
            Assert.Equal("New text", media.AltTextAccessibility);
            Assert.Equal(new[] { "a", "b" }, media.Keywords);
        }

        [Fact]
        public void UsageArticleIsRegistered()
        {
            // The result is cast to JObject, so this call returns untyped JSON, and the test reads
            // its status, id and articleId fields.
            var result = (JObject)_api.MediaV1ArchiveUsageArticlePost("mb", "mb-1003", "article-9", caption: "On stage");
            Assert.Equal(("registered", "mb-1003", "article-9"), (result.Value<string>("status"), result.Value<string>("id"), result.Value<string>("articleId")));
        }

        [Fact]
        public void FacetsCountTheFilteredItems()
        {
            // Facet counts cover only the items that match the filter. With orientation
            // "horizontal", "ntb" has one nature item, one sport item and a single album value.
            var facets = new FacetsApi(MediebankServer.Configuration()).MediaV1ArchiveFacetsGet("ntb", orientation: "horizontal").Data;
            var categories = facets.Single(facet => facet.Name == "categories").Values;
            Assert.Equal(new[] { ("nature", "Nature", 1), ("sport", "Sport", 1) }, categories.Select(value => (value.Value, value.Label, value.Count)));
            Assert.Equal("Winter games", Assert.Single(facets.Single(facet => facet.Name == "albums").Values).Label);
        }

        [Fact]
        public async Task FailingStatusBecomesApiExceptionWithItsCode()
        {
            var missing = Assert.Throws<ApiException>(() => _api.MediaV1ArchiveIdGet("mb", "mb-9999"));
            Assert.Equal(404, missing.ErrorCode);
            // This configuration has no AccessToken, so the server refuses the call and ErrorCode
            // is 401.
            var withoutToken = new MediaApi(new Configuration { BasePath = MediebankServer.Url });
            var refused = await Assert.ThrowsAsync<ApiException>(() => withoutToken.MediaV1ArchiveGetAsync("mb"));
            Assert.Equal(401, refused.ErrorCode);
        }

        private string Upload(EditMedia data)
        {
            // A PNG header is all the server reads of a file for its size: 5 x 3 here.
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 5, 0, 0, 0, 3, 8, 2 };
            // The byte count png.Length is passed alongside the stream.
            var result = _api.MediaV1ArchiveUploadPost("ntb", png.Length, new MemoryStream(png), data);
            Assert.Equal("uploaded", result.Status);
            return result.Id;
        }
    }
}
