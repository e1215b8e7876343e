/*
 * Fetches facet listings from the Mediebank facets API. GetFacets reads archive, limit, offset,
 * sort and query from the collection and gives the rest defaults. It then calls the facets
 * endpoint through a FacetsApi that is built for each call around a freshly fetched access token
 * and the shared ApiClient.
 */
using BrameNex.Mediebank.Api;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication;
using EPiServer.Logging;
using System;
using System.Collections.Specialized;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11 {
	/// <summary>
	/// Http client for facet api
	/// </summary>
	public class MediebankFacetHttpClient : IMediebankFacetHttpClient
	{
		private static readonly ILogger _logger = LogManager.GetLogger();

		private readonly ApiClient _apiClient;

		private readonly IAccessTokenManager _accessTokenManager;

		public MediebankFacetHttpClient(ApiClient apiClient, IAccessTokenManager accessTokenManager) {
			this._apiClient = apiClient;
			this._accessTokenManager = accessTokenManager;
		}

		/// <summary>
		/// Gets mediebank facets
		/// </summary>
		/// <param name="parameters">parameters for search, passed in via collection to make forwards compatible</param>
		/// <returns>Facets from mediebank</returns>
		public ApiResponse<SuccessFacets> GetFacets(NameValueCollection parameters) {

			var facetApi = GetFacetClient();

			int limit = 10;
			int offset = 0;
			string sort = null;
			string query = null;
			string archive = "mb";
			// Unlike the media client, no default sort is filled in, so sort stays null unless it
			// is supplied. A limit or offset that can't be parsed keeps 10 or 0.
			if (parameters.HasKeys())
			{
				foreach (string key in parameters.AllKeys)
				{
					if (key.Equals("archive"))
					{
						archive = parameters.Get("archive");
					}
					if (key.Equals("limit") && int.TryParse(parameters.Get("limit"), out int parsedLimit))
					{
						limit = parsedLimit;
					}
					if (key.Equals("offset") && int.TryParse(parameters.Get("offset"), out int parsedOffset))
					{
						offset = parsedOffset;
					}
					if (key.Equals("sort"))
					{
						sort = parameters.Get("sort");
					}
					if (key.Equals("query"))
					{
						query = parameters.Get("query");
					}
				}
			}

			return facetApi.MediaV1ArchiveFacetsGetWithHttpInfo(
				archive,
				limit,
				offset,
				sort,
				query);
		}

		/// <summary>
		/// Opens the client
		/// </summary>
		/// <returns>client ready to call methods</returns>
		private FacetsApi GetFacetClient() {
			// Unlike the media client's builder, this one neither logs nor wraps failures such as
			// token retrieval errors. They reach the caller as they were thrown.
			var config = new Configuration();
			var accessToken = _accessTokenManager.GetAccessToken();
			config.AccessToken = accessToken;

			var facetApi = new FacetsApi(config)
			{
				AsynchronousClient = _apiClient,
				Client = _apiClient
			};

			return facetApi;
		}
	}
}
