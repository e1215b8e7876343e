/*
 * Wraps the generated Mediebank media API. Each public call first builds a MediaApi that gets a
 * fresh access token from the token manager and shares the injected ApiClient for transport. It
 * then makes one request and returns the raw ApiResponse, leaving the caller to check the status.
 * GetMedia turns a loose name/value collection into the long positional argument list of the
 * archive listing call and fills every unset argument with a default.
 */
using BrameNex.Mediebank.Api;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication;
using EPiServer.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
	/// <summary>
	/// Client to make it easier to call ApiClient for mediebank
	/// </summary>
	public class MediebankApiHttpClient : IMediebankApiHttpClient {
		private static readonly ILogger _logger = LogManager.GetLogger();

		private readonly IAccessTokenManager _accessTokenManager;
		private readonly ApiClient _apiClient;
		public MediebankApiHttpClient(ApiClient apiClient, IAccessTokenManager accessTokenManager) {
			this._apiClient = apiClient;
			this._accessTokenManager = accessTokenManager;
		}


		/// <summary>
		/// Unknown keys are ignored. Limit and offset fall back to 10 and 0 when they are missing
		/// or can't be parsed, and archive falls back to "mb".
		/// </summary>
		public ApiResponse<SuccessMedias> GetMedia(NameValueCollection parameters) {
			var mediaApi = this.GetApiClient();

			int limit=10;
			int offset=0;
			string sort = null;
			string query = null;
			string archive = "mb";
			string cropX = null;
			string cropY = null;
			string cropWidth = null;
			string cropHeight = null;
			List<string> fields = null;
			List<string> keywords = null;
			List<int> persons = null;
			List<int> albums = null;
			List<string> categories = null;
			bool? edited = null;
			string order = null;
			string orientation = null;
			List<string> filingModes = null;
			List<string> folder = null;
			string before = null;
			string after = null;
			string dateRange = null;
			bool insideSubscription = false;
			int timeout = 0;

			if (parameters.HasKeys()) {
				foreach (string key in parameters.AllKeys) {
					if (key.Equals("archive")) { archive = parameters.Get("archive"); }
					if (key.Equals("limit") && int.TryParse(parameters.Get("limit"), out int parsedLimit)) { limit = parsedLimit; }
					if (key.Equals("offset") && int.TryParse(parameters.Get("offset"), out int parsedOffset)) { offset = parsedOffset; }

					if (key.Equals("orientation")) { orientation = parameters.Get("orientation"); }

					if (key.Equals("sort")) { sort = parameters.Get("sort"); }
					if (key.Equals("query")) { query = parameters.Get("query"); }

					// Only a single album id is passed on. NameValueCollection.Get joins repeated
					// keys with commas, so adding "12" twice yields "12,12", which int.Parse
					// rejects by throwing to the caller.
					if (key.Equals("albums")) { albums = new List<int> { int.Parse(parameters.Get("albums")) }; }
					if (key.Equals("categories")) { categories = new List<string> { parameters.Get("categories") }; }

					// A value that is not "true" or "false" makes bool.Parse throw.
					if (key.Equals("insideSubscription")) { insideSubscription = bool.Parse(parameters.Get("insideSubscription")); }
				}

			}
			// This also replaces an empty supplied sort, so every request lists the newest uploads
			// first by default.
			if (string.IsNullOrEmpty(sort)) {
				sort = "uploaded:desc";
			}

			return mediaApi.MediaV1ArchiveGetWithHttpInfo(
					archive,
					limit,
					offset,
					sort,
					query,
					cropX,
					cropY,
					cropWidth,
					cropHeight,
					fields,
					keywords,
					persons,
					albums,
					categories,
					edited,
					order,
					orientation,
					filingModes,
					folder,
					before,
					after,
					dateRange,
					insideSubscription,
					timeout
					);
		}

		/// <summary>
		/// Download file for image
		/// </summary>
		/// <param name="image">image we want to download</param>
		/// <returns>Response holding the file stream</returns>
		public ApiResponse<Stream> DownloadImage(Image image) {
			return GetApiClient().MediaV1ArchiveDownloadIdGetWithHttpInfo(image.Archive, image.Id);

		}


		/// <summary>
		/// Get metadata for an image
		/// </summary>
		/// <param name="id">Id of the image we want the metadata for</param>
		/// <param name="archive">Archive the image belongs to</param>
		/// <returns>Response holding the metadata</returns>
		public ApiResponse<SuccessMedia> GetMetadata(string id, string archive) {
			// The generated method takes the archive first, the reverse of this method's parameter
			// order.
			return GetApiClient().MediaV1ArchiveIdGetWithHttpInfo(archive, id);
		}

		/// <summary>
		/// Get mediabank api
		/// </summary>
		/// <returns></returns>
		private MediaApi GetApiClient() {
			// A failure here, such as token retrieval failing, is logged and rethrown wrapped in a
			// general exception that keeps the original as its inner exception.
			try
			{
			 var config = new Configuration();
				var accessToken = _accessTokenManager.GetAccessToken();
				config.AccessToken = accessToken;

				var mediaApi = new MediaApi(config)
				{
					AsynchronousClient = _apiClient,
					Client = _apiClient
				};

				return mediaApi;
			}
			catch (Exception ex) {
				_logger.Error("Failed to get ApiClient", ex);
				throw new Exception("Failed to get API Client for RALROVAN Mediebank", ex);
			}
		}
	}
}
