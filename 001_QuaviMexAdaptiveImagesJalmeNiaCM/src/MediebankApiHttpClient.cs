/*
 * Sends media list, metadata and download requests to the archive's REST API. Each call builds a
 * new MediaApi configured with the token that the access token manager returns at that moment, on
 * top of the shared ApiClient, so a renewed token takes effect on the next request. GetMedia turns
 * a NameValueCollection of query parameters into the long positional argument list of the archive
 * listing call. Only a few keys are read, and the remaining arguments stay null, false or zero.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using BrameNex.Mediebank.Api;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using EPiServer.Logging;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class MediebankApiHttpClient : IMediebankApiHttpClient
{
	private readonly IAccessTokenManager _accessTokenManager;

	private readonly ApiClient _apiClient;

	private static readonly ILogger _logger = LogManager.GetLogger();

	public MediebankApiHttpClient(ApiClient apiClient, IAccessTokenManager accessTokenManager)
	{
		_apiClient = apiClient;
		_accessTokenManager = accessTokenManager;
	}

	public ApiResponse<SuccessMedias> GetMedia(NameValueCollection parameters)
	{
		MediaApi mediaApi = GetApiClient();
		// The tuple order must match the generated method's parameter order exactly. Both are
		// positional and several neighbouring arguments share a type, so a swap would still
		// compile.
		var (archive, limit, offset, sort, query, source, name, format, mediaType, searchablefields, collections, timeInterval, albums, categories, paging, links, orientation, rotation, flipped, width, height, crop, insideSubscription, cropAspectRatios) = GetMediaParameters(parameters);
		return mediaApi.MediaV1ArchiveGetWithHttpInfo(archive, limit, offset, sort, query, source, name, format, mediaType, searchablefields, collections, timeInterval, albums, categories, paging, links, orientation, rotation, flipped, width, height, crop, insideSubscription, cropAspectRatios);
	}

	private (string archive, int limit, int offset, string sort, string query, string source, string name, string format, string mediaType, List<string> searchablefields, List<string> collections, List<int> timeInterval, List<int> albums, List<string> categories, bool? paging, string links, string orientation, List<string> rotation, List<string> flipped, string width, string height, string crop, bool insideSubscription, int cropAspectRatios) GetMediaParameters(NameValueCollection parameters)
	{
		// The defaults are archive mb and the first ten hits from offset 0. They apply when the
		// collection is empty or a key is absent.
		string archive = "mb";
		int limit = 10;
		int offset = 0;
		string sort = null;
		string query = null;
		string source = null;
		string name = null;
		string format = null;
		string mediaType = null;
		List<string> searchablefields = null;
		List<string> collections = null;
		List<int> timeInterval = null;
		List<int> albums = null;
		List<string> categories = null;
		bool? paging = null;
		string links = null;
		string orientation = null;
		List<string> rotation = null;
		List<string> flipped = null;
		string width = null;
		string height = null;
		string crop = null;
		int cropAspectRatios = 0;
		bool insideSubscription = false;
		if (parameters.HasKeys())
		{
			foreach (string key in parameters.AllKeys)
			{
				// Keys are matched case-sensitively against the exact names below, and any other
				// key, or a differently cased one, is ignored.
				switch (key)
				{
				case "archive":
					archive = parameters.Get("archive");
					break;
				case "limit":
					// An unparsable limit or offset keeps its default, so "abc" leaves limit at
					// 10.
					limit = TryParseInt(parameters.Get("limit"), limit);
					break;
				case "offset":
					offset = TryParseInt(parameters.Get("offset"), offset);
					break;
				case "orientation":
					orientation = parameters.Get("orientation");
					break;
				case "sort":
					sort = parameters.Get("sort");
					break;
				case "query":
					query = parameters.Get("query");
					break;
				case "albums":
					// int.Parse throws FormatException on a non-numeric album. A key given twice
					// reads as comma-joined values such as "1,2", which also fails, so only one
					// album can be sent.
					albums = new List<int> { int.Parse(parameters.Get("albums")) };
					break;
				case "categories":
					// A repeated categories key arrives as one comma-joined string inside a
					// single-element list.
					categories = new List<string> { parameters.Get("categories") };
					break;
				case "insideSubscription":
					// bool.Parse accepts only true or false, ignoring case, and throws on anything
					// else.
					insideSubscription = bool.Parse(parameters.Get("insideSubscription"));
					break;
				}
			}
		}
		// A missing or empty sort becomes newest uploads first.
		if (string.IsNullOrEmpty(sort))
		{
			sort = "uploaded:desc";
		}
		return (archive, limit, offset, sort, query, source, name, format, mediaType, searchablefields, collections, timeInterval, albums, categories, paging, links, orientation, rotation, flipped, width, height, crop, insideSubscription, cropAspectRatios);
	}

	private int TryParseInt(string value, int defaultValue)
	{
		if (!int.TryParse(value, out var result))
		{
			return defaultValue;
		}
		return result;
	}

	public ApiResponse<Stream> DownloadImage(Image image)
	{
		MediaApi mediaApi = GetApiClient();
		// Archive and id are both taken from the Image, so the caller must fill in both.
		return mediaApi.MediaV1ArchiveDownloadIdGetWithHttpInfo(image.Archive, image.Id);
	}

	public ApiResponse<SuccessMedia> GetMetadata(string id, string archive)
	{
		MediaApi mediaApi = GetApiClient();
		return mediaApi.MediaV1ArchiveIdGetWithHttpInfo(archive, id);
	}

	/// <summary>
	/// Token lookup failures are logged and rethrown as InvalidOperationException, so callers see
	/// one exception type when setup fails.
	/// </summary>
	private MediaApi GetApiClient()
	{
		try
		{
			Configuration configuration = new Configuration
			{
				AccessToken = _accessTokenManager.GetAccessToken()
			};
			MediaApi mediaApi = new MediaApi(configuration);
			// The shared ApiClient is reused as the transport, and only the configuration with its
			// token is new for each call.
			mediaApi.AsynchronousClient = _apiClient;
			mediaApi.Client = _apiClient;
			return mediaApi;
		}
		catch (Exception ex)
		{
			_logger.Error("Failed to get ApiClient", ex);
			throw new InvalidOperationException("Failed to get API Client for RALROVAN Mediebank", ex);
		}
	}
}
