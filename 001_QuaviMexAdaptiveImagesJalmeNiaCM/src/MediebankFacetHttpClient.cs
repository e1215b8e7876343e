/*
 * Requests facet counts from the archive for a query. Each call builds a FacetsApi with the
 * current token over the shared ApiClient. It reads archive, limit, offset, sort and query from
 * the given collection, with defaults of archive mb, limit 10 and offset 0.
 */
using System.Collections.Specialized;
using BrameNex.Mediebank.Api;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class MediebankFacetHttpClient : IMediebankFacetHttpClient
{
	private readonly IAccessTokenManager _accessTokenManager;

	private readonly ApiClient _apiClient;

	public MediebankFacetHttpClient(ApiClient apiClient, IAccessTokenManager accessTokenManager)
	{
		_apiClient = apiClient;
		_accessTokenManager = accessTokenManager;
	}

	public ApiResponse<SuccessFacets> GetFacets(NameValueCollection parameters)
	{
		FacetsApi facetClient = GetFacetClient();
		var (archive, limit, offset, sort, query) = ExtractParameters(parameters);
		return facetClient.MediaV1ArchiveFacetsGetWithHttpInfo(archive, limit, offset, sort, query);
	}

	private (string archive, int limit, int offset, string sort, string query) ExtractParameters(NameValueCollection parameters)
	{
		int limit = 10;
		int offset = 0;
		string sort = null;
		string query = null;
		string archive = "mb";
		// Unknown or differently cased keys are ignored, and an unparsable limit or offset keeps
		// its default. Sort stays null when absent, and no default order is applied.
		if (parameters.HasKeys())
		{
			foreach (string key in parameters.AllKeys)
			{
				switch (key)
				{
				case "archive":
					archive = parameters.Get("archive");
					break;
				case "limit":
					if (int.TryParse(parameters.Get("limit"), out var parsedLimit))
					{
						limit = parsedLimit;
					}
					break;
				case "offset":
					if (int.TryParse(parameters.Get("offset"), out var parsedOffset))
					{
						offset = parsedOffset;
					}
					break;
				case "sort":
					sort = parameters.Get("sort");
					break;
				case "query":
					query = parameters.Get("query");
					break;
				}
			}
		}
		return (archive, limit, offset, sort, query);
	}

	private FacetsApi GetFacetClient()
	{
		// Errors from the token manager propagate as thrown, without logging or wrapping.
		Configuration configuration = new Configuration
		{
			AccessToken = _accessTokenManager.GetAccessToken()
		};
		FacetsApi facetsApi = new FacetsApi(configuration);
		facetsApi.AsynchronousClient = _apiClient;
		facetsApi.Client = _apiClient;
		return facetsApi;
	}
}
