using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;

namespace BrameNex.Mediebank.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class FacetsApi : IFacetsApi
    {
        /// <summary>
        /// The initial factory returns null for every response, which means "no exception". Every
        /// constructor replaces it with DefaultExceptionFactory.
        /// </summary>
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetsApi"/> class.
        /// </summary>
        /// <returns></returns>
        public FacetsApi() : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public FacetsApi(String basePath)
        {
            // The path given here is layered over GlobalConfiguration.Instance, so the other
            // global settings still apply, including the access token. The parameterless
            // constructor reaches this with a null path.
            this.Configuration = BrameNex.Mediebank.Client.Configuration.MergeConfigurations(
                GlobalConfiguration.Instance,
                new BrameNex.Mediebank.Client.Configuration { BasePath = basePath }
            );
            // The synchronous and asynchronous clients are separate instances built from the same
            // merged base path. Replacing one through its property does not change the other.
            this.Client = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.AsynchronousClient = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        /// <returns></returns>
        public FacetsApi(BrameNex.Mediebank.Client.Configuration configuration)
        {
            // A null configuration is rejected before the merge so the failure names the argument.
            if (configuration == null) throw new ArgumentNullException("configuration");

            // The given configuration is merged over the global one rather than used directly.
            // Later changes to the global instance after construction are not part of this merged
            // object.
            this.Configuration = BrameNex.Mediebank.Client.Configuration.MergeConfigurations(
                GlobalConfiguration.Instance,
                configuration
            );
            this.Client = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.AsynchronousClient = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetsApi"/> class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="client">The client interface for synchronous API access.</param>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">The configuration object.</param>
        public FacetsApi(BrameNex.Mediebank.Client.ISynchronousClient client, BrameNex.Mediebank.Client.IAsynchronousClient asyncClient, BrameNex.Mediebank.Client.IReadableConfiguration configuration)
        {
            // All three dependencies are required; a null one fails at construction instead of at
            // the first request.
            if (client == null) throw new ArgumentNullException("client");
            if (asyncClient == null) throw new ArgumentNullException("asyncClient");
            if (configuration == null) throw new ArgumentNullException("configuration");

            // Unlike the other constructors, the configuration is used as given with no merge with
            // GlobalConfiguration.Instance. The two clients also keep whatever base path they were
            // built with, independent of configuration.BasePath.
            this.Client = client;
            this.AsynchronousClient = asyncClient;
            this.Configuration = configuration;
            this.ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            // Configuration has a public setter, so this returns the base path of the current
            // object. That may differ from the one the clients were built with.
            return this.Configuration.BasePath;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public BrameNex.Mediebank.Client.IReadableConfiguration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public BrameNex.Mediebank.Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // The getter refuses a multicast delegate because only the last delegate's return
                // value would be seen, so exceptions from the others would be lost. The setter
                // accepts any delegate, so a combined one is only rejected on the next read, which
                // happens during a request.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Gets or sets the synchronous client
        /// </summary>
        /// <value>The synchronous client</value>
        public BrameNex.Mediebank.Client.ISynchronousClient Client { get; set; }

        /// <summary>
        /// Gets or sets the asynchronous client
        /// </summary>
        /// <value>The asynchronous client</value>
        public BrameNex.Mediebank.Client.IAsynchronousClient AsynchronousClient { get; set; }

        /// <summary>
        /// Search asset facets Search for assets and return all values and total hits for each facet 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive"></param>
        /// <param name="limit">Limit number of matching documents to return (optional)</param>
        /// <param name="offset">Offset matching documents to return (optional)</param>
        /// <param name="sort">Sorting of the result (optional)</param>
        /// <param name="query">String to filter really general over multiple fields. Notice that this only works when using versions of this api with a search engine (optional)</param>
        /// <param name="city">Name of the city of the assets to get. Case insensetiv (optional)</param>
        /// <param name="country">Name of the country of the assets to get. Case insensetiv (optional)</param>
        /// <param name="creator">Name of the photographer/creator of the asset. Case insensetiv. Split by comma (optional)</param>
        /// <param name="keywords">Search for asset with the following keyword(s). Split by comma (optional)</param>
        /// <param name="collections">Collection IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="albums">Album IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="categories">Categories to search for. Split by comma (optional)</param>
        /// <param name="jobId">Search for assets within a specific job (optional)</param>
        /// <param name="orientation">Search for assets filtered by orientation (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>SuccessFacets</returns>
        public SuccessFacets MediaV1ArchiveFacetsGet(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), string jobId = default(string), string orientation = default(string), int operationIndex = 0)
        {
            // Only the deserialized body is returned; status code and headers are dropped. Use the
            // WithHttpInfo variant when those are needed.
            ApiResponse<SuccessFacets> localVarResponse = MediaV1ArchiveFacetsGetWithHttpInfo(archive, limit, offset, sort, query, city, country, creator, keywords, collections, albums, categories, jobId, orientation, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Search asset facets Search for assets and return all values and total hits for each facet 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive"></param>
        /// <param name="limit">Limit number of matching documents to return (optional)</param>
        /// <param name="offset">Offset matching documents to return (optional)</param>
        /// <param name="sort">Sorting of the result (optional)</param>
        /// <param name="query">String to filter really general over multiple fields. Notice that this only works when using versions of this api with a search engine (optional)</param>
        /// <param name="city">Name of the city of the assets to get. Case insensetiv (optional)</param>
        /// <param name="country">Name of the country of the assets to get. Case insensetiv (optional)</param>
        /// <param name="creator">Name of the photographer/creator of the asset. Case insensetiv. Split by comma (optional)</param>
        /// <param name="keywords">Search for asset with the following keyword(s). Split by comma (optional)</param>
        /// <param name="collections">Collection IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="albums">Album IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="categories">Categories to search for. Split by comma (optional)</param>
        /// <param name="jobId">Search for assets within a specific job (optional)</param>
        /// <param name="orientation">Search for assets filtered by orientation (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of SuccessFacets</returns>
        public ApiResponse<SuccessFacets> MediaV1ArchiveFacetsGetWithHttpInfo(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), string jobId = default(string), string orientation = default(string), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new ApiException(400, "Missing required parameter 'archive' when calling FacetsApi->MediaV1ArchiveFacetsGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            // A GET carries no body, so no content types are offered. Content-Type is only added
            // if the helper returns a value.
            string[] _contentTypes = new string[] {
                };
            string _contentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (_contentType != null)
                localVarRequestOptions.HeaderParameters.Add("Content-Type", _contentType);

            // to determine the Accept header
            string[] _accepts = new string[] {
                    "application/json"
                };
            // Only JSON is offered, matching the SuccessFacets deserialization. Accept is added
            // only when the helper returns a value.
            string _accept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (_accept != null)
                localVarRequestOptions.HeaderParameters.Add("Accept", _accept);

            // Archive is the only required value and goes into the "{archive}" segment of the
            // path. Null is rejected above with a 400 ApiException before any request is built,
            // but an empty string is not checked here.
            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // Each optional filter is left out of the query entirely when null. Any non-null value
            // is sent, so limit 0 goes out as limit=0 and an empty string as an empty value.
            if (limit != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "limit", limit));
            if (offset != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "offset", offset));
            if (sort != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "sort", sort));
            if (query != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "query", query));
            if (city != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "city", city));
            if (country != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "country", country));
            if (creator != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "creator", creator));
            // List filters use the "multi" collection format, which repeats the key once per item.
            // For example, keywords ["sea","boat"] becomes keywords=sea&keywords=boat rather than
            // one comma-joined value. A non-null empty list is still handed to the helper.
            if (keywords != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "keywords", keywords));
            if (collections != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "collections", collections));
            if (albums != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "albums", albums));
            if (categories != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "categories", categories));
            // JobId and orientation are passed as plain strings with no format check on the client
            // side.
            if (jobId != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "jobId", jobId));
            if (orientation != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "orientation", orientation));

            // Sync and async calls use the same operation name, so anything keyed on it treats
            // them as one operation.
            localVarRequestOptions.Operation = "FacetsApi.MediaV1ArchiveFacetsGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (JWT) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request

            var localVarResponse = this.Client.Get<SuccessFacets>("/media/v1/{archive}/facets", localVarRequestOptions, this.Configuration);
            // If the factory is set to null, no response is ever turned into an exception. The
            // caller then gets the raw response back, including responses with an error status.
            if (ExceptionFactory != null)
            {
                // The operation name is passed so the factory can word its exception. A null
                // result means the response is accepted and returned as is.
                Exception _exception = ExceptionFactory("MediaV1ArchiveFacetsGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Search asset facets Search for assets and return all values and total hits for each facet 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive"></param>
        /// <param name="limit">Limit number of matching documents to return (optional)</param>
        /// <param name="offset">Offset matching documents to return (optional)</param>
        /// <param name="sort">Sorting of the result (optional)</param>
        /// <param name="query">String to filter really general over multiple fields. Notice that this only works when using versions of this api with a search engine (optional)</param>
        /// <param name="city">Name of the city of the assets to get. Case insensetiv (optional)</param>
        /// <param name="country">Name of the country of the assets to get. Case insensetiv (optional)</param>
        /// <param name="creator">Name of the photographer/creator of the asset. Case insensetiv. Split by comma (optional)</param>
        /// <param name="keywords">Search for asset with the following keyword(s). Split by comma (optional)</param>
        /// <param name="collections">Collection IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="albums">Album IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="categories">Categories to search for. Split by comma (optional)</param>
        /// <param name="jobId">Search for assets within a specific job (optional)</param>
        /// <param name="orientation">Search for assets filtered by orientation (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of SuccessFacets</returns>
        public async System.Threading.Tasks.Task<SuccessFacets> MediaV1ArchiveFacetsGetAsync(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), string jobId = default(string), string orientation = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. This avoids a deadlock when a caller blocks on the returned task from a UI
            // or classic ASP.NET thread.
            ApiResponse<SuccessFacets> localVarResponse = await MediaV1ArchiveFacetsGetWithHttpInfoAsync(archive, limit, offset, sort, query, city, country, creator, keywords, collections, albums, categories, jobId, orientation, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Search asset facets Search for assets and return all values and total hits for each facet 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive"></param>
        /// <param name="limit">Limit number of matching documents to return (optional)</param>
        /// <param name="offset">Offset matching documents to return (optional)</param>
        /// <param name="sort">Sorting of the result (optional)</param>
        /// <param name="query">String to filter really general over multiple fields. Notice that this only works when using versions of this api with a search engine (optional)</param>
        /// <param name="city">Name of the city of the assets to get. Case insensetiv (optional)</param>
        /// <param name="country">Name of the country of the assets to get. Case insensetiv (optional)</param>
        /// <param name="creator">Name of the photographer/creator of the asset. Case insensetiv. Split by comma (optional)</param>
        /// <param name="keywords">Search for asset with the following keyword(s). Split by comma (optional)</param>
        /// <param name="collections">Collection IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="albums">Album IDs of which you want to search in. Split by comma (optional)</param>
        /// <param name="categories">Categories to search for. Split by comma (optional)</param>
        /// <param name="jobId">Search for assets within a specific job (optional)</param>
        /// <param name="orientation">Search for assets filtered by orientation (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (SuccessFacets)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SuccessFacets>> MediaV1ArchiveFacetsGetWithHttpInfoAsync(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), string jobId = default(string), string orientation = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new ApiException(400, "Missing required parameter 'archive' when calling FacetsApi->MediaV1ArchiveFacetsGet");

            // The async path builds the request exactly as the sync path does. Keep both in step
            // when a parameter or header changes.
            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                };
            string _contentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (_contentType != null)
                localVarRequestOptions.HeaderParameters.Add("Content-Type", _contentType);

            // to determine the Accept header
            string[] _accepts = new string[] {
                    "application/json"
                };
            string _accept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (_accept != null)
                localVarRequestOptions.HeaderParameters.Add("Accept", _accept);

            // The same path and query rules apply here: archive is required, and null optional
            // values are omitted.
            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            if (limit != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "limit", limit));
            if (offset != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "offset", offset));
            if (sort != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "sort", sort));
            if (query != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "query", query));
            if (city != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "city", city));
            if (country != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "country", country));
            if (creator != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "creator", creator));
            if (keywords != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "keywords", keywords));
            if (collections != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "collections", collections));
            if (albums != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "albums", albums));
            if (categories != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "categories", categories));
            if (jobId != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "jobId", jobId));
            if (orientation != null)
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "orientation", orientation));

            // The operation name and index match the synchronous method.
            localVarRequestOptions.Operation = "FacetsApi.MediaV1ArchiveFacetsGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (JWT) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                // The header value is "Bearer " followed by the token as stored, with no trimming
                // or encoding.
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request

            var localVarResponse = await this.AsynchronousClient.GetAsync<SuccessFacets>("/media/v1/{archive}/facets", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            // Same rule as the synchronous path: a null factory turns off error mapping, and a
            // null exception from the factory means the response is returned.
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveFacetsGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

    }
}
