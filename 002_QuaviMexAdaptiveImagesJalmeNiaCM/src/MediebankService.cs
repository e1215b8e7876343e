using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using EPiServer.Framework;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using TedGustaf.Episerver.AdaptiveImages.Providers;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11 {
	/// <summary>
	/// Mediebank service. Makes it possible to inject custom httpclient and with custom options.
	/// Contains all the logic for interacting with Corkwork Mediebank Api
	/// </summary>
	[ServiceConfiguration(typeof(IMediebankService), Lifecycle = ServiceInstanceScope.Singleton)]
	public class MediebankService : IMediebankService
	{
		static readonly ILogger _logger = LogManager.GetLogger();

		private readonly IMediebankApiHttpClient _apiClient;
		private readonly MediebankOptions _mediebankOptions;
		private readonly IMediebankFacetHttpClient _facetClient;

		/// <summary>
		/// Injectable constructor. Pass in custom implementation of httpclient /> 
		/// </summary>
		/// <param name="apiClient"></param>
		/// <param name="facetClient"></param>
		/// <param name="mediebankOptions"></param>
		public MediebankService(IMediebankApiHttpClient apiClient, IMediebankFacetHttpClient facetClient, MediebankOptions mediebankOptions)
		{
			_apiClient = apiClient;
			_facetClient = facetClient;
			_mediebankOptions = mediebankOptions;
		}

		/// <summary>
		/// Get and download image 
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns></returns>
		public Image DownloadImage(string imageId)
		{
			// Any failure, including a non-OK status, is logged and turned into a null result.
			try
			{
				var image = GetImageIdParts(imageId);
				var response = _apiClient.DownloadImage(image);
				if (response.StatusCode != HttpStatusCode.OK)
				{
					_logger.Error("Error downloading image http status: '{0}', message: {1}, content: {2}"
						, response.StatusCode, response.ErrorText, response.Content);
					throw new Exception($"Could not download  image");
				}

				Stream file = response.Content;
				if (file == null)
				{
					_logger.Warning("No file could be downloaded for image id {0} ", imageId);
					return null;
				}
				// A second call fetches metadata, since the download response gives no filename or
				// mime type. A metadata failure returns null, which throws below and yields null.
				var metaDataResponse = GetMetaData(imageId);

				var bytes = streamToByteArray(file);
				var returnImage = new Image { Data = bytes, Id = imageId, FileName = metaDataResponse.Data.File.OriginalFilename, MimeType = metaDataResponse.Data.File.MimeType };
				_logger.Debug("Downloaded image id {0} with filename {1} and mimetype {2}", returnImage.Id,returnImage.FileName, returnImage.MimeType);
				return returnImage;
			}
			catch (Exception ex)
			{
				_logger.Error("Error downloading image " + imageId, ex);
				return null;
			}
		}

		/// <summary>
		/// Reads the whole stream into memory from its current position.
		/// </summary>
		public static byte[] streamToByteArray(Stream input)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				input.CopyTo(ms);
				return ms.ToArray();
			}
		}
		/// <summary>
		/// Makes a rest call to get metdata for an image.
		/// </summary>
		/// <param name="imageId"></param>
		/// <returns>Metadata for the image</returns>
		public SuccessMedia GetMetaData(string imageId)
		{
			try
			{
				var image = GetImageIdParts(imageId);
				ApiResponse<SuccessMedia> response = _apiClient.GetMetadata(image.Id, image.Archive);
				if (response.StatusCode != HttpStatusCode.OK)
				{
					_logger.Error("Error getting image metadata status: '{0}', message: {1}, content: {2}"
							, response.StatusCode, response.ErrorText, response.Content);
					throw new Exception($"Could not get metadata");
				}
				_logger.Debug("Got metadata for image id {0} ",imageId);
				return response.Data;
			}
			catch (Exception ex)
			{
				_logger.Error("Error getting metadata", ex);
				return null;
			}

		}

		/// <summary>
		/// Splits id into image guid and archive
		/// </summary>
		/// <param name="imageId">Unique id of image- contains id and archive (MB,RALROVAN)</param>
		/// <returns>Image objec with id and archive</returns>
		public Image GetImageIdParts(string imageId) {
			// Null or blank ids return null, which makes callers throw and log inside their own
			// try blocks.
			if (string.IsNullOrWhiteSpace(imageId))
			{
				_logger.Warning("imageid not found");
				return null;
			}

			var idParts = imageId.Split(new char[] { '-' });
			// Only the last '-' separates the archive, so ids that contain dashes stay whole:
			// "a-b-c-mb" gives id "a-b-c" and archive "mb".
			var imagetosend = new Image { Archive = idParts[idParts.Length - 1] };
			var archiveSuffix = "-" + imagetosend.Archive;
			// An id without '-' keeps itself as id and also as archive, since the suffix check
			// fails.
			imagetosend.Id = imageId.EndsWith(archiveSuffix) ? imageId.Substring(0, imageId.Length - archiveSuffix.Length) : imageId;
			return imagetosend;
		}

		/// <summary>
		/// Uses api to list images
		/// </summary>
		/// <param name="pageNumber">Number of page</param>
		/// <param name="pageSize">Number of images per page</param>
		/// <param name="searchText">freetext</param>
		/// <param name="category">category</param>
		/// <param name="albums">albums</param>
		/// <param name="archive">archive proinse mb</param>
		/// <returns></returns>
		public ImageList ListImages(int pageNumber, int pageSize, string searchText = null, string category = null, string albums = null, string archive = null,string orientation=null)
		{

			// Offset is pageSize times a 0-based pageNumber, e.g. page 2 of size 10 gives offset
			// 20.
			var queryParameter = new NameValueCollection {
				{ "offset", (pageSize * pageNumber).ToString() },
				{ "limit", pageSize.ToString() }
			};
			if (searchText != null)
			{
				queryParameter.Add("query", searchText);
			}
			if (archive != null)
			{
				queryParameter.Add("archive", archive);
			}
			if (category != null)
			{
				queryParameter.Add("categories", category);
			}
			if (albums != null)
			{
				queryParameter.Add("albums", albums);
			}
			if (orientation != null) {
				queryParameter.Add("orientation", orientation);
			}


			_logger.Debug("search parameters {0}", queryParameter);
			var response = _apiClient.GetMedia(queryParameter);
			_logger.Debug("status"+response.StatusCode);
			// Unlike downloads and metadata, a listing error is thrown to the caller.
			if (response.StatusCode != HttpStatusCode.OK)
			{
				_logger.Error("Error getting images status:{0} error: {1}", response.StatusCode,response.ErrorText);
				throw new Exception($"Error getting images");
			}
			var media = response.Data.Data;
			var imageList = new ImageList();
			imageList.TotalCount = response.Data.Page.Count;
			imageList.Media = media.ToArray();

			_logger.Debug("Got {0} images", media.Count);
			return imageList;
		}

		/// <summary>
		/// Options needed for adaptive images provider dropdownlist
		/// The options are scraped from mediebank itself
		/// </summary>
		/// <returns>options - what you can set in the adaptive images provider dropdownlist for content</returns>
		public IList<IImageProviderOption> ImageProviderOptions() {
			// A null options object or null DropDownOption falls back to orientation options.
			if(_mediebankOptions != null&&_mediebankOptions.DropDownOption!=null && _mediebankOptions.DropDownOption.ToLower().Equals("facets")) {
				return GetFacetOptions();
			}
			return GetOrientationOptions();
		}

		/// <summary>
		/// Will make a call to facet api to get options for picker gui
		/// </summary>
		/// <returns>List of image provider options</returns>
		private IList<IImageProviderOption> GetFacetOptions() {
			var options = new List<IImageProviderOption>();
			// On a non-OK status the list is returned empty rather than throwing.
			var response = _facetClient.GetFacets(new NameValueCollection {});
			if (response.StatusCode != HttpStatusCode.OK)
			{
				_logger.Error("Error getting facets statuscode:"+response.StatusCode, response.ErrorText);
			}
			else
			{
				options.Add(new ImageProviderOption
				{
					DisplayName = "Alle bilder",
					Id = "all imaes",
					Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
					SearchResultPageSize = 10
				});
				// Facets without values are left out, so no parent option appears with only the
				// "All" child.
				options.AddRange(response.Data.Data.Where(fac => fac.Values.Count > 0).Select(fac => new ImageProviderOption
				{
					Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
					DisplayName = fac.Label,
					Id = fac.Name,
					SearchResultPageSize = 10,
					Children = GetImageFacetProviderOptions(fac)
				}).ToList());
			}
			return options;
		}

		/// <summary>
		/// Adds all the child -/alternatives to the option above
		/// </summary>
		/// <param name="fac">facet - the image provider option above</param>
		/// <returns>Options to show in the adaptive images ui</returns>
		private IList<IImageProviderOption> GetImageFacetProviderOptions(Facet fac) {
			var values = fac.Values.Select(val => new ImageProviderOption
			{
				DisplayName = val.Label,
				Id = fac.Name + ":" + val.Value,
				Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
				SearchResultPageSize = 10
			}
			);

			var returner = new List<IImageProviderOption>
			{
				new ImageProviderOption
				{
					DisplayName = "All " + fac.Label,
					Id = "all "+fac.Label,
					Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
					SearchResultPageSize = 10
				}
			};
			returner.AddRange(values);
			return returner;
		}

		/// <summary>
		/// Set up static options for orintation
		/// </summary>
		/// <returns>Lst og options for orientation</returns>
		private IList<IImageProviderOption> GetOrientationOptions() {
			return new List<IImageProviderOption> {
					new ImageProviderOption
					{
						Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
						DisplayName = "Alle proporsjoner",
						Id = "MedieBankorientationchoice",
						SearchResultPageSize = 10
					},
					new ImageProviderOption
					{
						DisplayName = "Horisontalt",
						Id = "orientation:horizontal",
						Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
						SearchResultPageSize = 10
					},
					new ImageProviderOption
					{
						DisplayName = "Vertikalt",
						Id = "orientation:vertical",
						Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
						SearchResultPageSize = 10
					},
					new ImageProviderOption
					{
						DisplayName = "Firkantet",
						Id = "orientation:square",
						Capabilities = ImageProviderOptionCapability.Search | ImageProviderOptionCapability.List,
						SearchResultPageSize = 10
					}
				};
		}
	}
}
