/*
 * Connects the editors' image picker to the photo archive API. It turns picker option ids into
 * query parameters, lists and searches media, reads metadata and downloads image bytes. Image ids
 * carry an archive suffix after the last hyphen, and GetImageIdParts splits them before each
 * per-image call, so DownloadImage and GetMetaData both depend on that format. DownloadImage makes
 * two API calls: one for the file stream and one through GetMetaData for the file name and MIME
 * type. Editor options come either from the archive's facets or from a fixed orientation list,
 * chosen by configuration.
 */
using AdaptiveImages.Providers;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Extensions;
using EPiServer.ServiceLocation;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12
{
    /// <summary>
    /// Registered as a singleton through the EPiServer attribute; all fields are readonly and set
    /// once in the constructor.
    /// </summary>
    [ServiceConfiguration(typeof(IMediebankService), Lifecycle = ServiceInstanceScope.Singleton)]
    public class MediebankService : IMediebankService
    {
        private static readonly EPiServer.Logging.ILogger _logger = EPiServer.Logging.LogManager.GetLogger();
        /// <summary>
        /// Performs the media list, metadata and download calls; facet lookups go through
        /// _facetClient instead.
        /// </summary>
        private readonly IMediebankApiHttpClient _apiClient;
        /// <summary>
        /// May be null, which ImageProviderOptions and MediebankConfigurationExists both check
        /// before reading it.
        /// </summary>
        private readonly MediebankOptions _mediebankOptions;
        private readonly IMediebankFacetHttpClient _facetClient;
        /// <summary>
        /// Supplies the current site's URL authority, which is matched against configured site
        /// domains.
        /// </summary>
        private readonly ISiteIdentifier _siteIdentifier;

        public MediebankService(IMediebankApiHttpClient apiClient, IMediebankFacetHttpClient facetClient, ISiteIdentifier siteIdentifier, MediebankOptions mediebankOptions)
        {
            _apiClient = apiClient;
            _facetClient = facetClient;
            _siteIdentifier = siteIdentifier;
            _mediebankOptions = mediebankOptions;
        }

        /// <summary>
        /// Any exception inside, including the one thrown for a non-OK status, is caught below,
        /// logged and turned into a null result, so callers see null rather than an exception.
        /// </summary>
        public Image DownloadImage(String imageId)
        {
         try
            {
                var apiParameters= GetImageIdParts(imageId);

                var image = _apiClient.DownloadImage(apiParameters);
                if (image.StatusCode != HttpStatusCode.OK)
                {
                    _logger.Error("Error downloading image http status: '{0}', message: {1}, content: {2}", image.StatusCode, image.ErrorText, image.Content);
                    throw new QuaviMexMediebankException("Could not download image");
                }

                // A successful response without a stream is logged as a warning and yields null
                // without fetching metadata.
                if (image.Content == null)
                {
                    _logger.Warning("No file could be downloaded for image id {0} ", imageId);
                    return null;
                }                
                    // The file name and MIME type are taken from a separate metadata request for
                    // the same id.
                    var metadata = GetMetaData(imageId);
                    var imageResult = streamToByteArray(image.Content);
                    var result = new Image
                    {
                        Data = imageResult,
                        Id = imageId,
                        FileName = metadata.Data.File.OriginalFilename,
                        MimeType = metadata.Data.File.MimeType
                    };
                    _logger.Debug("Downloaded image id {0} with filename {1} and mimetype {2}", result.Id, result.FileName, result.MimeType);
                    return result;            
            }
            catch (Exception e)
            {
                _logger.Error("Error downloading image " + imageId, e);
                return null;
            }
        }
        /// <summary>
        /// Copies the stream from its current position to the end into memory and returns the
        /// bytes; the input stream is not disposed here.
        /// </summary>
        public static byte[] streamToByteArray(Stream input)
        {
        MemoryStream ms = new MemoryStream();
        input.CopyTo(ms);
        return ms.ToArray();
        }

    /// <summary>
    /// Only ApiException is caught and turned into null; other exceptions reach the caller, and
    /// inside DownloadImage they land in its catch.
    /// </summary>
    public SuccessMedia GetMetaData(String imageId)
        {
            try
            {
                var apiParameters = GetImageIdParts(imageId);
                // The metadata endpoint takes id and archive separately, both produced by the
                // split in GetImageIdParts.
                var metadata = _apiClient.GetMetadata(apiParameters.Id, apiParameters.Archive);
                if (metadata.StatusCode != HttpStatusCode.OK)
                {
                    _logger.Error("Error getting image metadata status: '{0}', message: {1}, content: {2}", metadata.StatusCode, metadata.ErrorText, metadata.Content);
                    throw new QuaviMexMediebankException("Could not get metadata");
                }

                _logger.Debug("Got metadata for image id {0} ",imageId);
                return metadata.Data;
        }
            catch (ApiException ex)
            {
                _logger.Error($"Error getting metadata  ErrorCode:'{ex.ErrorCode}' Message:'{ex.ErrorContent}", ex);
                return null;
            }
    }

        /// <summary>
        /// Splits an id at its last hyphen: the part after it is the archive and everything before
        /// it is the id, so hyphens inside the id are kept. For example, "abc-123-news" splits into
        /// three parts, Archive is "news", and Id is the first 12 - 4 - 1 = 7 characters,
        /// "abc-123". An id with no hyphen becomes the archive with an empty Id, and a blank id
        /// returns null.
        /// </summary>
        public Image GetImageIdParts(string imageId)
        {
            if (string.IsNullOrWhiteSpace(imageId))
            {
                _logger.Warning("imageid not found");
                return null;
            }

            var idParts= imageId.Split('-');

            var parameters = new Image { Archive = idParts[idParts.Length - 1] };
            parameters.Id = idParts.Length > 1 ? imageId.Substring(0, imageId.Length - parameters.Archive.Length - 1) : string.Empty;
            return parameters;
            
        }

        /// <summary>
        /// Paging is zero-based: pageNumber 2 with pageSize 10 gives offset 20 and limit 10.
        /// fileType is always image, and each filter is added only when non-null, so an empty
        /// string is still sent.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetListImagesParameters(int pageNumber, int pageSize,
            string searchText = null, string category = null, string albums = null,
            string archive = null, string orientation = null)
        {
            var parameters = new System.Collections.Specialized.NameValueCollection
            {
                {"offset", (pageSize * pageNumber).ToString()}, {"fileType", "image"}, {"limit", pageSize.ToString()}
            };

            if (searchText != null)
                parameters.Add("query", searchText);
            if (archive != null)
                parameters.Add("archive", archive);
            if (category != null)
                parameters.Add("categories", category);
            if (albums != null)
                parameters.Add("albums", albums);
            if (orientation != null)
                parameters.Add("orientation", orientation);

            return parameters;
        }

        /// <summary>
        /// Unlike DownloadImage, this method passes a non-OK status to the caller as an exception
        /// instead of returning null.
        /// </summary>
        public ImageList ListImages(int pageNumber, int pageSize, string searchText = null, string category = null, string albums = null, string archive = null, string orientation = null)
        {
            var parameters = GetListImagesParameters(pageNumber, pageSize, searchText, category, albums,
                archive, orientation);

            _logger.Debug("search parameters {0}", parameters);
            var mediaData = _apiClient.GetMedia(parameters);
            _logger.Debug("status" + mediaData.StatusCode.ToString());
            if (mediaData.StatusCode != HttpStatusCode.OK)
            {
                _logger.Error("Error getting images status:{0} error: {1}", mediaData.StatusCode, mediaData.ErrorText);
                throw new QuaviMexMediebankException("Error getting images");
            }
            IList<BrameNex.Mediebank.Model.Media> media = mediaData.Data.Data;
            var result = new ImageList
            {
                TotalCount = mediaData.Data.Page.Count,
                Media = media.ToArray()
            };
            _logger.Debug("Got {0} images", media.Count);
            return result;
        }

        /// <summary>
        /// A DropDownOption of "facets" in any letter case gives the facet tree; anything else,
        /// including missing options, gives the fixed orientation list.
        /// </summary>
        public IList<IImageProviderOption> ImageProviderOptions()
        {
            if (_mediebankOptions != null && _mediebankOptions.DropDownOption != null && _mediebankOptions.DropDownOption.ToLower().Equals("facets"))
            {

                return GetFacetOptions();
            }
            return GetOrientationOptions();
        }
        /// <summary>
        /// Fetches all facets with no filter. On success the list starts with an all-images entry,
        /// followed by one parent per facet that has values. On a non-OK status the error is logged
        /// and an empty list is returned.
        /// </summary>
        private IList<IImageProviderOption> GetFacetOptions()
        {
            var facets = new List<IImageProviderOption>();
           
                var result = _facetClient.GetFacets(new System.Collections.Specialized.NameValueCollection());
                if (result.StatusCode == HttpStatusCode.OK)
                {

                    facets.Add(new ImageProviderOption()
                    {
                        DisplayName = "All images",
                        Id = "all imaes",
                        Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                        SearchResultPageSize = 10
                    });

                    // Facets with no values are dropped, so no parent appears with nothing beneath
                    // it.
                    facets.AddRange(result.Data.Data.Where(fac=>fac.Values.Count>0).Select(fac => new ImageProviderOption
                    {
                        Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                        DisplayName=fac.Label,
                        Id = fac.Name,
                        SearchResultPageSize = 10,
                        Children = GetImageFacetProviderOptions(fac)
                    }).ToList());
                }
                else
                {
                    _logger.Error("Error getting facets statuscode:" + result.StatusCode.ToString(), result.ErrorText);

                }
            
            return facets;
        }

        /// <summary>
        /// Builds one facet's children: first an "All &lt;label&gt;" entry, then one entry per
        /// value whose Id joins the facet name and value with a colon. A facet named n with value v
        /// gives "n:v", the same shape as the orientation ids.
        /// </summary>
        private IList<IImageProviderOption> GetImageFacetProviderOptions(Facet facet)
        {
            var facetList = facet.Values.Select(facetValue => new ImageProviderOption
            {
                DisplayName = facetValue.Label,
                Id = facet.Name + ":" + facetValue.Value,
                Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                SearchResultPageSize = 10
            });

            var list = new List<IImageProviderOption>
            {
                new ImageProviderOption
                {
                    DisplayName = "All " + facet.Label,
                    Id = "all " + facet.Label,
                    Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                    SearchResultPageSize = 10
                }
            };
            list.AddRange(facetList);
            return list;
        }

        /// <summary>
        /// Fixed choices used when facets are not selected. Each filtering entry's Id is
        /// "orientation:" plus the value, while the first entry's Id carries no such filter.
        /// </summary>
        private IList<IImageProviderOption> GetOrientationOptions()
        {
            return new List<IImageProviderOption>
            {
                new ImageProviderOption
                {
                    Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                    DisplayName = "All proportions",
                    Id = "MedieBankorientationchoice",
                    SearchResultPageSize = 10
                },
                new ImageProviderOption
                {
                    DisplayName="Horizontal",
                    Id = "orientation:horizontal",
                    Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                    SearchResultPageSize = 10
                },
                new ImageProviderOption
                {
                    DisplayName="Vertical",
                    Id = "orientation:vertical",
                    Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                    SearchResultPageSize = 10
                },
                new ImageProviderOption
                {
                    DisplayName="Square",
                    Id = "orientation:square",
                    Capabilities = ImageProviderOptionCapability.CanListImages | ImageProviderOptionCapability.CanSearchImages,
                    SearchResultPageSize = 10
                }
            };
        }

        /// <summary>
        /// A top-level ClientId counts as configured for every site. Otherwise a Sites entry must
        /// equal the current site's authority by ordinal, case-sensitive comparison.
        /// </summary>
        public bool MediebankConfigurationExists()
        {
            if (_mediebankOptions == null)
            {
                return false;
            }
            if (_mediebankOptions.ClientId != null)
            {
                return true;
            }
            else if (_mediebankOptions.Sites != null && _mediebankOptions.Sites.Any(siteOption => siteOption.Domain.Equals(_siteIdentifier.GetSiteIdentifier())))
            {
                return true;
            }

            _logger.Debug("Site not configured for mediebank");
            return false;
        }
    }
}
