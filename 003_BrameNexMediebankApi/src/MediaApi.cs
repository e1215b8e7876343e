using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;

namespace BrameNex.Mediebank.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class MediaApi : IMediaApi, IMediaApiSync, BrameNex.Mediebank.Client.IApiAccessor, IMediaApiAsync
    {
        /// <summary>
        /// Placeholder only: every constructor replaces it with
        /// Configuration.DefaultExceptionFactory, so this lambda is used only if a caller sets the
        /// property back to it.
        /// </summary>
        private BrameNex.Mediebank.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaApi"/> class
        /// using GlobalConfiguration.Instance
        /// </summary>
        public MediaApi() : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaApi"/> class
        /// using GlobalConfiguration.Instance and the given base path
        /// </summary>
        /// <param name="basePath">The base path of the API</param>
        public MediaApi(String basePath)
        {
            // A null basePath is passed into the merge alongside GlobalConfiguration.Instance, so
            // the effective BasePath comes from the merge result, not from the argument alone.
            this.Configuration = BrameNex.Mediebank.Client.Configuration.MergeConfigurations(
                GlobalConfiguration.Instance,
                new Configuration { BasePath = basePath }
            );
            // The sync and async clients are two separate ApiClient instances built from the same
            // merged BasePath. Replacing one through its property does not affect the other.
            this.Client = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.AsynchronousClient = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaApi"/> class
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public MediaApi(BrameNex.Mediebank.Client.Configuration configuration)
        {
            // This constructor rejects null, unlike the string overload, which accepts a null base
            // path.
            if (configuration == null) throw new ArgumentNullException("configuration");

            // Values from the given configuration are merged with GlobalConfiguration.Instance;
            // the caller's object is not stored as is.
            this.Configuration = BrameNex.Mediebank.Client.Configuration.MergeConfigurations(
                GlobalConfiguration.Instance,
                configuration
            );
            this.Client = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.AsynchronousClient = new BrameNex.Mediebank.Client.ApiClient(this.Configuration.BasePath);
            this.ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaApi"/> class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="client">The client interface for synchronous API access.</param>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">The configuration object.</param>
        public MediaApi(BrameNex.Mediebank.Client.ISynchronousClient client, BrameNex.Mediebank.Client.IAsynchronousClient asyncClient, BrameNex.Mediebank.Client.IReadableConfiguration configuration)
        {
            // All three dependencies are required because every operation touches the
            // configuration and one of the two clients.
            if (client == null) throw new ArgumentNullException("client");
            if (asyncClient == null) throw new ArgumentNullException("asyncClient");
            if (configuration == null) throw new ArgumentNullException("configuration");

            this.Client = client;
            this.AsynchronousClient = asyncClient;
            // Unlike the other constructors, this one stores the configuration without merging it
            // with GlobalConfiguration.Instance.
            this.Configuration = configuration;
            this.ExceptionFactory = BrameNex.Mediebank.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// The client for accessing this underlying API asynchronously.
        /// </summary>
        public BrameNex.Mediebank.Client.IAsynchronousClient AsynchronousClient { get; set; }

        /// <summary>
        /// The client for accessing this underlying API synchronously.
        /// </summary>
        public BrameNex.Mediebank.Client.ISynchronousClient Client { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            // Reads through Configuration, so assigning a new Configuration later changes the
            // reported base path.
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
                // A combined (multicast) delegate would return only the last handler's exception,
                // so reading such a value throws instead. Every call that checks ExceptionFactory
                // hits this getter, so a multicast value makes every operation throw
                // InvalidOperationException.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            // The setter accepts anything, including null and multicast delegates. Null turns off
            // exception mapping: responses are then returned whatever their status.
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// resource for generating download zip files Returns any photo or video zipped as file.  If sent as POST with a JSON body, the mediabank will create a directory structure based on the mediabanks archive GUID, and DataTag. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="ids">mediabank Media Ids (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>string</returns>
        public string MediaV1ArchiveDownloadGet(string archive, List<string> ids = default(List<string>), int operationIndex = 0)
        {
            // Returns only the body. Use the WithHttpInfo variant when status code or headers are
            // needed.
            ApiResponse<string> localVarResponse = MediaV1ArchiveDownloadGetWithHttpInfo(archive, ids, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// resource for generating download zip files Returns any photo or video zipped as file.  If sent as POST with a JSON body, the mediabank will create a directory structure based on the mediabanks archive GUID, and DataTag. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="ids">mediabank Media Ids (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of string</returns>
        public BrameNex.Mediebank.Client.ApiResponse<string> MediaV1ArchiveDownloadGetWithHttpInfo(string archive, List<string> ids = default(List<string>), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveDownloadGet");

            // A fresh options object per call keeps headers and parameters from leaking between
            // requests.
            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            // Both zip and JSON are accepted because the service can answer with a JSON body, for
            // example on error, instead of the archive.
            string[] _accepts = new string[] {
                "application/zip",
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            // The archive value is filled into the {archive} segment of the request path.
            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // When ids is null the query parameter is left out entirely. A non-null list uses the
            // "multi" collection format, unlike the scalar parameters elsewhere, which use "".
            if (ids != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "ids", ids));
            }


            // The operation name and index travel with the request options so the client layer can
            // identify which call it is handling.
            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveDownloadGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                // The options object is new and only Content-Type and Accept have been added so
                // far, so the ContainsKey test is false at this point. The bearer header is
                // therefore added whenever AccessToken is non-empty. An empty or null token sends
                // the request without Authorization.
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Get<string>("/media/v1/{archive}/download", localVarRequestOptions, this.Configuration);
            // ExceptionFactory is read twice here, and each read runs the multicast check in its
            // getter.
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveDownloadGet", localVarResponse);
                // If the factory returns null, the response, including any error status, is handed
                // back to the caller unchanged.
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// resource for generating download zip files Returns any photo or video zipped as file.  If sent as POST with a JSON body, the mediabank will create a directory structure based on the mediabanks archive GUID, and DataTag. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="ids">mediabank Media Ids (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of string</returns>
        public async System.Threading.Tasks.Task<string> MediaV1ArchiveDownloadGetAsync(string archive, List<string> ids = default(List<string>), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, so
            // the continuation does not deadlock a caller that blocks on the task.
            ApiResponse<string> localVarResponse = await MediaV1ArchiveDownloadGetWithHttpInfoAsync(archive, ids, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// resource for generating download zip files Returns any photo or video zipped as file.  If sent as POST with a JSON body, the mediabank will create a directory structure based on the mediabanks archive GUID, and DataTag. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="ids">mediabank Media Ids (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (string)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<string>> MediaV1ArchiveDownloadGetWithHttpInfoAsync(string archive, List<string> ids = default(List<string>), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveDownloadGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/zip",
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            // The async variant builds the same request as the sync one; only the client and the
            // cancellation token differ.
            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            if (ids != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "ids", ids));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveDownloadGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.GetAsync<string>("/media/v1/{archive}/download", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveDownloadGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// resource for generating download single files Returns any photo file resized if scaleX and scaleY provided and resized on the fly with the scaled query params.  Basic rotation and cropping params available as well. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="rotate">Rotate Media by degree 0 - 360 (optional)</param>
        /// <param name="scaleH">Scale Media by target height (optional)</param>
        /// <param name="scaleW">Scale Media by target width (optional)</param>
        /// <param name="cropX">Crop Media from top left by x coordinate (optional)</param>
        /// <param name="cropY">Crop Media from top left by y coordinate (optional)</param>
        /// <param name="cropH">Crop Media by target height (optional)</param>
        /// <param name="cropW">Crop Media by target width (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>System.IO.Stream</returns>
        public System.IO.Stream MediaV1ArchiveDownloadIdGet(string archive, string id, int? rotate = default(int?), int? scaleH = default(int?), int? scaleW = default(int?), int? cropX = default(int?), int? cropY = default(int?), int? cropH = default(int?), int? cropW = default(int?), int operationIndex = 0)
        {
            // Returns the body stream. The caller owns it and should dispose it after reading.
            ApiResponse<System.IO.Stream> localVarResponse = MediaV1ArchiveDownloadIdGetWithHttpInfo(archive, id, rotate, scaleH, scaleW, cropX, cropY, cropH, cropW, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// resource for generating download single files Returns any photo file resized if scaleX and scaleY provided and resized on the fly with the scaled query params.  Basic rotation and cropping params available as well. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="rotate">Rotate Media by degree 0 - 360 (optional)</param>
        /// <param name="scaleH">Scale Media by target height (optional)</param>
        /// <param name="scaleW">Scale Media by target width (optional)</param>
        /// <param name="cropX">Crop Media from top left by x coordinate (optional)</param>
        /// <param name="cropY">Crop Media from top left by y coordinate (optional)</param>
        /// <param name="cropH">Crop Media by target height (optional)</param>
        /// <param name="cropW">Crop Media by target width (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        public BrameNex.Mediebank.Client.ApiResponse<System.IO.Stream> MediaV1ArchiveDownloadIdGetWithHttpInfo(string archive, string id, int? rotate = default(int?), int? scaleH = default(int?), int? scaleW = default(int?), int? cropX = default(int?), int? cropY = default(int?), int? cropH = default(int?), int? cropW = default(int?), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveDownloadIdGet");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveDownloadIdGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            // Octet-stream is listed first for the image bytes. JSON is listed as well so that
            // non-binary responses can still be accepted.
            string[] _accepts = new string[] {
                "application/octet-stream",
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter
            // Every transform parameter is optional and independent. A null value is left out of
            // the query, and whatever is sent is interpreted by the service, since no range check
            // such as 0 - 360 for rotate happens here.
            if (rotate != null)
            {
                // The empty collection format means a scalar goes out as a single query pair.
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "rotate", rotate));
            }
            if (scaleH != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "scaleH", scaleH));
            }
            if (scaleW != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "scaleW", scaleW));
            }
            if (cropX != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropX", cropX));
            }
            if (cropY != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropY", cropY));
            }
            if (cropH != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropH", cropH));
            }
            if (cropW != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropW", cropW));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveDownloadIdGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Get<System.IO.Stream>("/media/v1/{archive}/download/{id}", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveDownloadIdGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// resource for generating download single files Returns any photo file resized if scaleX and scaleY provided and resized on the fly with the scaled query params.  Basic rotation and cropping params available as well. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="rotate">Rotate Media by degree 0 - 360 (optional)</param>
        /// <param name="scaleH">Scale Media by target height (optional)</param>
        /// <param name="scaleW">Scale Media by target width (optional)</param>
        /// <param name="cropX">Crop Media from top left by x coordinate (optional)</param>
        /// <param name="cropY">Crop Media from top left by y coordinate (optional)</param>
        /// <param name="cropH">Crop Media by target height (optional)</param>
        /// <param name="cropW">Crop Media by target width (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of System.IO.Stream</returns>
        public async System.Threading.Tasks.Task<System.IO.Stream> MediaV1ArchiveDownloadIdGetAsync(string archive, string id, int? rotate = default(int?), int? scaleH = default(int?), int? scaleW = default(int?), int? cropX = default(int?), int? cropY = default(int?), int? cropH = default(int?), int? cropW = default(int?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            ApiResponse<System.IO.Stream> localVarResponse = await MediaV1ArchiveDownloadIdGetWithHttpInfoAsync(archive, id, rotate, scaleH, scaleW, cropX, cropY, cropH, cropW, operationIndex, cancellationToken).ConfigureAwait(false);
            // The stream in the response is handed over as is. Disposing it is the caller's job.
            return localVarResponse.Data;

        }

        /// <summary>
        /// resource for generating download single files Returns any photo file resized if scaleX and scaleY provided and resized on the fly with the scaled query params.  Basic rotation and cropping params available as well. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="rotate">Rotate Media by degree 0 - 360 (optional)</param>
        /// <param name="scaleH">Scale Media by target height (optional)</param>
        /// <param name="scaleW">Scale Media by target width (optional)</param>
        /// <param name="cropX">Crop Media from top left by x coordinate (optional)</param>
        /// <param name="cropY">Crop Media from top left by y coordinate (optional)</param>
        /// <param name="cropH">Crop Media by target height (optional)</param>
        /// <param name="cropW">Crop Media by target width (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<System.IO.Stream>> MediaV1ArchiveDownloadIdGetWithHttpInfoAsync(string archive, string id, int? rotate = default(int?), int? scaleH = default(int?), int? scaleW = default(int?), int? cropX = default(int?), int? cropY = default(int?), int? cropH = default(int?), int? cropW = default(int?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveDownloadIdGet");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveDownloadIdGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/octet-stream",
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter
            if (rotate != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "rotate", rotate));
            }
            if (scaleH != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "scaleH", scaleH));
            }
            if (scaleW != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "scaleW", scaleW));
            }
            if (cropX != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropX", cropX));
            }
            if (cropY != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropY", cropY));
            }
            if (cropH != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropH", cropH));
            }
            if (cropW != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "cropW", cropW));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveDownloadIdGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.GetAsync<System.IO.Stream>("/media/v1/{archive}/download/{id}", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveDownloadIdGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Get all Media from an Archive
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="limit">Limit (optional, default to 30)</param>
        /// <param name="offset">Offset (optional, default to 0)</param>
        /// <param name="sort">Sort by document field and order seperated by colon (optional)</param>
        /// <param name="query">Search query - full text searches on several specific fields: name, tags, title, q (optional)</param>
        /// <param name="itemId">Name/itemId (optional)</param>
        /// <param name="city">City (optional)</param>
        /// <param name="country">Country (optional)</param>
        /// <param name="creator">Creator (optional)</param>
        /// <param name="ids">Search documents with this list of media _ids (optional)</param>
        /// <param name="keywords">Keywords (optional)</param>
        /// <param name="collections">Integer IDs separated by multi, to search from one or more collections (optional)</param>
        /// <param name="albums">Array of Integer IDs (optional)</param>
        /// <param name="categories">Array of Category strings (optional)</param>
        /// <param name="allCollections">(optional, default to false)</param>
        /// <param name="jobId">JobId (optional)</param>
        /// <param name="orientation">Orientation (optional)</param>
        /// <param name="searchAfter">Pagination (optional)</param>
        /// <param name="origins">Origins (optional)</param>
        /// <param name="fileType">File Type (optional)</param>
        /// <param name="createdMin">Created (Min) (optional)</param>
        /// <param name="createdMax">Created(Max) (optional)</param>
        /// <param name="insideSubscription">Inside Subscription (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>SuccessMedias</returns>
        public SuccessMedias MediaV1ArchiveGet(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string itemId = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> ids = default(List<string>), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), bool? allCollections = default(bool?), string jobId = default(string), string orientation = default(string), List<string> searchAfter = default(List<string>), List<string> origins = default(List<string>), string fileType = default(string), string createdMin = default(string), string createdMax = default(string), bool? insideSubscription = default(bool?), int operationIndex = 0)
        {
            // Parameters are passed positionally, so their order here must match the WithHttpInfo
            // signature exactly.
            ApiResponse<SuccessMedias> localVarResponse = MediaV1ArchiveGetWithHttpInfo(archive, limit, offset, sort, query, itemId, city, country, creator, ids, keywords, collections, albums, categories, allCollections, jobId, orientation, searchAfter, origins, fileType, createdMin, createdMax, insideSubscription, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Get all Media from an Archive
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="limit">Limit (optional, default to 30)</param>
        /// <param name="offset">Offset (optional, default to 0)</param>
        /// <param name="sort">Sort by document field and order seperated by colon (optional)</param>
        /// <param name="query">Search query - full text searches on several specific fields: name, tags, title, q (optional)</param>
        /// <param name="itemId">Name/itemId (optional)</param>
        /// <param name="city">City (optional)</param>
        /// <param name="country">Country (optional)</param>
        /// <param name="creator">Creator (optional)</param>
        /// <param name="ids">Search documents with this list of media _ids (optional)</param>
        /// <param name="keywords">Keywords (optional)</param>
        /// <param name="collections">Integer IDs separated by multi, to search from one or more collections (optional)</param>
        /// <param name="albums">Array of Integer IDs (optional)</param>
        /// <param name="categories">Array of Category strings (optional)</param>
        /// <param name="allCollections">(optional, default to false)</param>
        /// <param name="jobId">JobId (optional)</param>
        /// <param name="orientation">Orientation (optional)</param>
        /// <param name="searchAfter">Pagination (optional)</param>
        /// <param name="origins">Origins (optional)</param>
        /// <param name="fileType">File Type (optional)</param>
        /// <param name="createdMin">Created (Min) (optional)</param>
        /// <param name="createdMax">Created(Max) (optional)</param>
        /// <param name="insideSubscription">Inside Subscription (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of SuccessMedias</returns>
        public BrameNex.Mediebank.Client.ApiResponse<SuccessMedias> MediaV1ArchiveGetWithHttpInfo(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string itemId = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> ids = default(List<string>), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), bool? allCollections = default(bool?), string jobId = default(string), string orientation = default(string), List<string> searchAfter = default(List<string>), List<string> origins = default(List<string>), string fileType = default(string), string createdMin = default(string), string createdMax = default(string), bool? insideSubscription = default(bool?), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // Limit and offset are sent only when given. When they are omitted, the documented
            // defaults of 30 and 0 come from the service, not from this client.
            if (limit != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "limit", limit));
            }
            if (offset != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "offset", offset));
            }
            if (sort != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "sort", sort));
            }
            if (query != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "query", query));
            }
            if (itemId != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "itemId", itemId));
            }
            if (city != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "city", city));
            }
            if (country != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "country", country));
            }
            if (creator != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "creator", creator));
            }
            // The list-valued filters (ids, keywords, collections, albums, categories,
            // searchAfter, origins) use the "multi" format, while all scalar filters use "". An
            // empty list is not null, so it is still passed to ParameterToMultiMap.
            if (ids != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "ids", ids));
            }
            if (keywords != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "keywords", keywords));
            }
            if (collections != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "collections", collections));
            }
            if (albums != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "albums", albums));
            }
            if (categories != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "categories", categories));
            }
            // A nullable bool sends false only when it is explicitly set. Null leaves the
            // parameter out, so the service's own default applies.
            if (allCollections != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "allCollections", allCollections));
            }
            if (jobId != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "jobId", jobId));
            }
            if (orientation != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "orientation", orientation));
            }
            // searchAfter is a list and goes out in "multi" format like the other list filters.
            if (searchAfter != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "searchAfter", searchAfter));
            }
            if (origins != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "origins", origins));
            }
            if (fileType != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "fileType", fileType));
            }
            // createdMin and createdMax are strings and are passed through without parsing, so
            // their format must be the one the service expects.
            if (createdMin != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "createdMin", createdMin));
            }
            if (createdMax != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "createdMax", createdMax));
            }
            if (insideSubscription != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "insideSubscription", insideSubscription));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Get<SuccessMedias>("/media/v1/{archive}/", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Get all Media from an Archive
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="limit">Limit (optional, default to 30)</param>
        /// <param name="offset">Offset (optional, default to 0)</param>
        /// <param name="sort">Sort by document field and order seperated by colon (optional)</param>
        /// <param name="query">Search query - full text searches on several specific fields: name, tags, title, q (optional)</param>
        /// <param name="itemId">Name/itemId (optional)</param>
        /// <param name="city">City (optional)</param>
        /// <param name="country">Country (optional)</param>
        /// <param name="creator">Creator (optional)</param>
        /// <param name="ids">Search documents with this list of media _ids (optional)</param>
        /// <param name="keywords">Keywords (optional)</param>
        /// <param name="collections">Integer IDs separated by multi, to search from one or more collections (optional)</param>
        /// <param name="albums">Array of Integer IDs (optional)</param>
        /// <param name="categories">Array of Category strings (optional)</param>
        /// <param name="allCollections">(optional, default to false)</param>
        /// <param name="jobId">JobId (optional)</param>
        /// <param name="orientation">Orientation (optional)</param>
        /// <param name="searchAfter">Pagination (optional)</param>
        /// <param name="origins">Origins (optional)</param>
        /// <param name="fileType">File Type (optional)</param>
        /// <param name="createdMin">Created (Min) (optional)</param>
        /// <param name="createdMax">Created(Max) (optional)</param>
        /// <param name="insideSubscription">Inside Subscription (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of SuccessMedias</returns>
        public async System.Threading.Tasks.Task<SuccessMedias> MediaV1ArchiveGetAsync(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string itemId = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> ids = default(List<string>), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), bool? allCollections = default(bool?), string jobId = default(string), string orientation = default(string), List<string> searchAfter = default(List<string>), List<string> origins = default(List<string>), string fileType = default(string), string createdMin = default(string), string createdMax = default(string), bool? insideSubscription = default(bool?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // The async wrapper does forward operationIndex and cancellationToken.
            ApiResponse<SuccessMedias> localVarResponse = await MediaV1ArchiveGetWithHttpInfoAsync(archive, limit, offset, sort, query, itemId, city, country, creator, ids, keywords, collections, albums, categories, allCollections, jobId, orientation, searchAfter, origins, fileType, createdMin, createdMax, insideSubscription, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Get all Media from an Archive
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="limit">Limit (optional, default to 30)</param>
        /// <param name="offset">Offset (optional, default to 0)</param>
        /// <param name="sort">Sort by document field and order seperated by colon (optional)</param>
        /// <param name="query">Search query - full text searches on several specific fields: name, tags, title, q (optional)</param>
        /// <param name="itemId">Name/itemId (optional)</param>
        /// <param name="city">City (optional)</param>
        /// <param name="country">Country (optional)</param>
        /// <param name="creator">Creator (optional)</param>
        /// <param name="ids">Search documents with this list of media _ids (optional)</param>
        /// <param name="keywords">Keywords (optional)</param>
        /// <param name="collections">Integer IDs separated by multi, to search from one or more collections (optional)</param>
        /// <param name="albums">Array of Integer IDs (optional)</param>
        /// <param name="categories">Array of Category strings (optional)</param>
        /// <param name="allCollections">(optional, default to false)</param>
        /// <param name="jobId">JobId (optional)</param>
        /// <param name="orientation">Orientation (optional)</param>
        /// <param name="searchAfter">Pagination (optional)</param>
        /// <param name="origins">Origins (optional)</param>
        /// <param name="fileType">File Type (optional)</param>
        /// <param name="createdMin">Created (Min) (optional)</param>
        /// <param name="createdMax">Created(Max) (optional)</param>
        /// <param name="insideSubscription">Inside Subscription (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (SuccessMedias)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<SuccessMedias>> MediaV1ArchiveGetWithHttpInfoAsync(string archive, int? limit = default(int?), int? offset = default(int?), string sort = default(string), string query = default(string), string itemId = default(string), string city = default(string), string country = default(string), string creator = default(string), List<string> ids = default(List<string>), List<string> keywords = default(List<string>), List<int> collections = default(List<int>), List<int> albums = default(List<int>), List<string> categories = default(List<string>), bool? allCollections = default(bool?), string jobId = default(string), string orientation = default(string), List<string> searchAfter = default(List<string>), List<string> origins = default(List<string>), string fileType = default(string), string createdMin = default(string), string createdMax = default(string), bool? insideSubscription = default(bool?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            if (limit != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "limit", limit));
            }
            if (offset != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "offset", offset));
            }
            if (sort != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "sort", sort));
            }
            if (query != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "query", query));
            }
            if (itemId != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "itemId", itemId));
            }
            if (city != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "city", city));
            }
            if (country != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "country", country));
            }
            if (creator != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "creator", creator));
            }
            if (ids != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "ids", ids));
            }
            if (keywords != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "keywords", keywords));
            }
            if (collections != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "collections", collections));
            }
            if (albums != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "albums", albums));
            }
            if (categories != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "categories", categories));
            }
            if (allCollections != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "allCollections", allCollections));
            }
            if (jobId != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "jobId", jobId));
            }
            if (orientation != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "orientation", orientation));
            }
            if (searchAfter != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "searchAfter", searchAfter));
            }
            if (origins != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("multi", "origins", origins));
            }
            if (fileType != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "fileType", fileType));
            }
            if (createdMin != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "createdMin", createdMin));
            }
            if (createdMax != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "createdMax", createdMax));
            }
            if (insideSubscription != null)
            {
                localVarRequestOptions.QueryParameters.Add(BrameNex.Mediebank.Client.ClientUtils.ParameterToMultiMap("", "insideSubscription", insideSubscription));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.GetAsync<SuccessMedias>("/media/v1/{archive}/", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Media Information Returns all the information stored about a specific media file, all the metadata, size, creator etc.  Views are aggregated into each media, when views reach over a specific limit they will be sent as a document to be parsed, stashed in database and other business processes. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>SuccessMedia</returns>
        public SuccessMedia MediaV1ArchiveIdGet(string archive, string id, int operationIndex = 0)
        {
            // Returns only the deserialized body; it can be null when no exception is produced.
            ApiResponse<SuccessMedia> localVarResponse = MediaV1ArchiveIdGetWithHttpInfo(archive, id, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Media Information Returns all the information stored about a specific media file, all the metadata, size, creator etc.  Views are aggregated into each media, when views reach over a specific limit they will be sent as a document to be parsed, stashed in database and other business processes. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of SuccessMedia</returns>
        public BrameNex.Mediebank.Client.ApiResponse<SuccessMedia> MediaV1ArchiveIdGetWithHttpInfo(string archive, string id, int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveIdGet");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveIdGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // Archive and id are both path segments here.
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveIdGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Get<SuccessMedia>("/media/v1/{archive}/{id}", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveIdGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Media Information Returns all the information stored about a specific media file, all the metadata, size, creator etc.  Views are aggregated into each media, when views reach over a specific limit they will be sent as a document to be parsed, stashed in database and other business processes. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of SuccessMedia</returns>
        public async System.Threading.Tasks.Task<SuccessMedia> MediaV1ArchiveIdGetAsync(string archive, string id, int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            ApiResponse<SuccessMedia> localVarResponse = await MediaV1ArchiveIdGetWithHttpInfoAsync(archive, id, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Media Information Returns all the information stored about a specific media file, all the metadata, size, creator etc.  Views are aggregated into each media, when views reach over a specific limit they will be sent as a document to be parsed, stashed in database and other business processes. 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (SuccessMedia)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<SuccessMedia>> MediaV1ArchiveIdGetWithHttpInfoAsync(string archive, string id, int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveIdGet");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveIdGet");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveIdGet";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.GetAsync<SuccessMedia>("/media/v1/{archive}/{id}", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveIdGet", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Edit media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="headline">headline (optional)</param>
        /// <param name="description">description (optional)</param>
        /// <param name="altTextAccessibility">altTextAccessibility (optional)</param>
        /// <param name="creator">creator (optional)</param>
        /// <param name="imageRating">imageRating (optional)</param>
        /// <param name="keywords">keywords (optional)</param>
        /// <param name="category">category (optional)</param>
        /// <param name="country">country (optional)</param>
        /// <param name="city">city (optional)</param>
        /// <param name="creditLine">creditLine (optional)</param>
        /// <param name="instructions">instructions (optional)</param>
        /// <param name="jobId">jobId (optional)</param>
        /// <param name="imageSupplierImageId">imageSupplierImageId (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>SuccessGatewayResponse</returns>
        public SuccessGatewayResponse MediaV1ArchiveIdPatch(string archive, string id, string headline = default(string), string description = default(string), string altTextAccessibility = default(string), string creator = default(string), int? imageRating = default(int?), List<string> keywords = default(List<string>), string category = default(string), string country = default(string), string city = default(string), string creditLine = default(string), string instructions = default(string), string jobId = default(string), string imageSupplierImageId = default(string), int operationIndex = 0)
        {
            // Positional forwarding: the order must match the WithHttpInfo signature.
            ApiResponse<SuccessGatewayResponse> localVarResponse = MediaV1ArchiveIdPatchWithHttpInfo(archive, id, headline, description, altTextAccessibility, creator, imageRating, keywords, category, country, city, creditLine, instructions, jobId, imageSupplierImageId, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Edit media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="headline">headline (optional)</param>
        /// <param name="description">description (optional)</param>
        /// <param name="altTextAccessibility">altTextAccessibility (optional)</param>
        /// <param name="creator">creator (optional)</param>
        /// <param name="imageRating">imageRating (optional)</param>
        /// <param name="keywords">keywords (optional)</param>
        /// <param name="category">category (optional)</param>
        /// <param name="country">country (optional)</param>
        /// <param name="city">city (optional)</param>
        /// <param name="creditLine">creditLine (optional)</param>
        /// <param name="instructions">instructions (optional)</param>
        /// <param name="jobId">jobId (optional)</param>
        /// <param name="imageSupplierImageId">imageSupplierImageId (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of SuccessGatewayResponse</returns>
        public BrameNex.Mediebank.Client.ApiResponse<SuccessGatewayResponse> MediaV1ArchiveIdPatchWithHttpInfo(string archive, string id, string headline = default(string), string description = default(string), string altTextAccessibility = default(string), string creator = default(string), int? imageRating = default(int?), List<string> keywords = default(List<string>), string category = default(string), string country = default(string), string city = default(string), string creditLine = default(string), string instructions = default(string), string jobId = default(string), string imageSupplierImageId = default(string), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveIdPatch");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveIdPatch");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            // This edit is sent as a urlencoded form body, not as JSON.
            string[] _contentTypes = new string[] {
                "application/x-www-form-urlencoded"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter
            // Only non-null fields become form fields, so null means "leave unchanged" from this
            // client's side. An empty string is not null and is still sent.
            if (headline != null)
            {
                localVarRequestOptions.FormParameters.Add("headline", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(headline));
            }
            if (description != null)
            {
                localVarRequestOptions.FormParameters.Add("description", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(description));
            }
            if (altTextAccessibility != null)
            {
                localVarRequestOptions.FormParameters.Add("altTextAccessibility", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(altTextAccessibility));
            }
            if (creator != null)
            {
                localVarRequestOptions.FormParameters.Add("creator", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(creator));
            }
            if (imageRating != null)
            {
                localVarRequestOptions.FormParameters.Add("imageRating", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(imageRating));
            }
            if (keywords != null)
            {
                // keywords is a list but goes through ParameterToString into a single form field,
                // unlike the "multi" query lists in the listing call.
                localVarRequestOptions.FormParameters.Add("keywords", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(keywords));
            }
            if (category != null)
            {
                localVarRequestOptions.FormParameters.Add("category", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(category));
            }
            if (country != null)
            {
                localVarRequestOptions.FormParameters.Add("country", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(country));
            }
            if (city != null)
            {
                localVarRequestOptions.FormParameters.Add("city", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(city));
            }
            if (creditLine != null)
            {
                localVarRequestOptions.FormParameters.Add("creditLine", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(creditLine));
            }
            if (instructions != null)
            {
                localVarRequestOptions.FormParameters.Add("instructions", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(instructions));
            }
            if (jobId != null)
            {
                localVarRequestOptions.FormParameters.Add("jobId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(jobId));
            }
            if (imageSupplierImageId != null)
            {
                localVarRequestOptions.FormParameters.Add("imageSupplierImageId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(imageSupplierImageId));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveIdPatch";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Patch<SuccessGatewayResponse>("/media/v1/{archive}/{id}", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveIdPatch", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Edit media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="headline">headline (optional)</param>
        /// <param name="description">description (optional)</param>
        /// <param name="altTextAccessibility">altTextAccessibility (optional)</param>
        /// <param name="creator">creator (optional)</param>
        /// <param name="imageRating">imageRating (optional)</param>
        /// <param name="keywords">keywords (optional)</param>
        /// <param name="category">category (optional)</param>
        /// <param name="country">country (optional)</param>
        /// <param name="city">city (optional)</param>
        /// <param name="creditLine">creditLine (optional)</param>
        /// <param name="instructions">instructions (optional)</param>
        /// <param name="jobId">jobId (optional)</param>
        /// <param name="imageSupplierImageId">imageSupplierImageId (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of SuccessGatewayResponse</returns>
        public async System.Threading.Tasks.Task<SuccessGatewayResponse> MediaV1ArchiveIdPatchAsync(string archive, string id, string headline = default(string), string description = default(string), string altTextAccessibility = default(string), string creator = default(string), int? imageRating = default(int?), List<string> keywords = default(List<string>), string category = default(string), string country = default(string), string city = default(string), string creditLine = default(string), string instructions = default(string), string jobId = default(string), string imageSupplierImageId = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            ApiResponse<SuccessGatewayResponse> localVarResponse = await MediaV1ArchiveIdPatchWithHttpInfoAsync(archive, id, headline, description, altTextAccessibility, creator, imageRating, keywords, category, country, city, creditLine, instructions, jobId, imageSupplierImageId, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Edit media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="headline">headline (optional)</param>
        /// <param name="description">description (optional)</param>
        /// <param name="altTextAccessibility">altTextAccessibility (optional)</param>
        /// <param name="creator">creator (optional)</param>
        /// <param name="imageRating">imageRating (optional)</param>
        /// <param name="keywords">keywords (optional)</param>
        /// <param name="category">category (optional)</param>
        /// <param name="country">country (optional)</param>
        /// <param name="city">city (optional)</param>
        /// <param name="creditLine">creditLine (optional)</param>
        /// <param name="instructions">instructions (optional)</param>
        /// <param name="jobId">jobId (optional)</param>
        /// <param name="imageSupplierImageId">imageSupplierImageId (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (SuccessGatewayResponse)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<SuccessGatewayResponse>> MediaV1ArchiveIdPatchWithHttpInfoAsync(string archive, string id, string headline = default(string), string description = default(string), string altTextAccessibility = default(string), string creator = default(string), int? imageRating = default(int?), List<string> keywords = default(List<string>), string category = default(string), string country = default(string), string city = default(string), string creditLine = default(string), string instructions = default(string), string jobId = default(string), string imageSupplierImageId = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveIdPatch");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveIdPatch");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "application/x-www-form-urlencoded"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.PathParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id)); // path parameter
            if (headline != null)
            {
                localVarRequestOptions.FormParameters.Add("headline", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(headline));
            }
            if (description != null)
            {
                localVarRequestOptions.FormParameters.Add("description", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(description));
            }
            if (altTextAccessibility != null)
            {
                localVarRequestOptions.FormParameters.Add("altTextAccessibility", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(altTextAccessibility));
            }
            if (creator != null)
            {
                localVarRequestOptions.FormParameters.Add("creator", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(creator));
            }
            if (imageRating != null)
            {
                localVarRequestOptions.FormParameters.Add("imageRating", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(imageRating));
            }
            if (keywords != null)
            {
                localVarRequestOptions.FormParameters.Add("keywords", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(keywords));
            }
            if (category != null)
            {
                localVarRequestOptions.FormParameters.Add("category", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(category));
            }
            if (country != null)
            {
                localVarRequestOptions.FormParameters.Add("country", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(country));
            }
            if (city != null)
            {
                localVarRequestOptions.FormParameters.Add("city", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(city));
            }
            if (creditLine != null)
            {
                localVarRequestOptions.FormParameters.Add("creditLine", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(creditLine));
            }
            if (instructions != null)
            {
                localVarRequestOptions.FormParameters.Add("instructions", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(instructions));
            }
            if (jobId != null)
            {
                localVarRequestOptions.FormParameters.Add("jobId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(jobId));
            }
            if (imageSupplierImageId != null)
            {
                localVarRequestOptions.FormParameters.Add("imageSupplierImageId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(imageSupplierImageId));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveIdPatch";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.PatchAsync<SuccessGatewayResponse>("/media/v1/{archive}/{id}", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveIdPatch", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Upload media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="fileSize">Bytes must be equal to the filesize of the uploaded file</param>
        /// <param name="file">mediabank file to be uploaded</param>
        /// <param name="data">mediabank StoryFields (optional)</param>
        /// <param name="batchId">Id of the imagebatch (optional)</param>
        /// <param name="itemId">Id of the item (optional)</param>
        /// <param name="userEmail">Users email (optional)</param>
        /// <param name="collections">Array of collection Ids to assign the media to inside the archive (optional)</param>
        /// <param name="inGallery">Add this image to the default gallery (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>SuccessGatewayUpload</returns>
        public SuccessGatewayUpload MediaV1ArchiveUploadPost(string archive, int fileSize, System.IO.Stream file, EditMedia data = default(EditMedia), string batchId = default(string), string itemId = default(string), string userEmail = default(string), List<int> collections = default(List<int>), bool? inGallery = default(bool?), int operationIndex = 0)
        {
            // Positional forwarding: the order must match the WithHttpInfo signature.
            ApiResponse<SuccessGatewayUpload> localVarResponse = MediaV1ArchiveUploadPostWithHttpInfo(archive, fileSize, file, data, batchId, itemId, userEmail, collections, inGallery, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Upload media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="fileSize">Bytes must be equal to the filesize of the uploaded file</param>
        /// <param name="file">mediabank file to be uploaded</param>
        /// <param name="data">mediabank StoryFields (optional)</param>
        /// <param name="batchId">Id of the imagebatch (optional)</param>
        /// <param name="itemId">Id of the item (optional)</param>
        /// <param name="userEmail">Users email (optional)</param>
        /// <param name="collections">Array of collection Ids to assign the media to inside the archive (optional)</param>
        /// <param name="inGallery">Add this image to the default gallery (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of SuccessGatewayUpload</returns>
        public BrameNex.Mediebank.Client.ApiResponse<SuccessGatewayUpload> MediaV1ArchiveUploadPostWithHttpInfo(string archive, int fileSize, System.IO.Stream file, EditMedia data = default(EditMedia), string batchId = default(string), string itemId = default(string), string userEmail = default(string), List<int> collections = default(List<int>), bool? inGallery = default(bool?), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveUploadPost");
            // verify the required parameter 'file' is set
            if (file == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'file' when calling MediaApi->MediaV1ArchiveUploadPost");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            // A multipart form is required because a file part is sent together with the text
            // fields.
            string[] _contentTypes = new string[] {
                "multipart/form-data"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // fileSize is a non-nullable int, so it is always sent, even as 0. Nothing here checks
            // it against the stream length, though the service expects the two to match.
            localVarRequestOptions.FormParameters.Add("fileSize", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(fileSize));
            if (data != null)
            {
                // data is an object, so it is converted to text by ParameterToString before being
                // sent as a form field.
                localVarRequestOptions.FormParameters.Add("data", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(data));
            }
            if (batchId != null)
            {
                localVarRequestOptions.FormParameters.Add("batchId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(batchId));
            }
            if (itemId != null)
            {
                localVarRequestOptions.FormParameters.Add("itemId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(itemId));
            }
            if (userEmail != null)
            {
                localVarRequestOptions.FormParameters.Add("userEmail", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(userEmail));
            }
            if (collections != null)
            {
                // collections goes out as one form field converted by ParameterToString, not as
                // repeated fields.
                localVarRequestOptions.FormParameters.Add("collections", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(collections));
            }
            if (inGallery != null)
            {
                localVarRequestOptions.FormParameters.Add("inGallery", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(inGallery));
            }

            // The stream is attached as the "file" part. This method neither rewinds nor disposes
            // it, so the caller must position it and keep it open until the call completes.
            localVarRequestOptions.FileParameters.Add("file", file);

            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveUploadPost";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Post<SuccessGatewayUpload>("/media/v1/{archive}/upload", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveUploadPost", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Upload media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="fileSize">Bytes must be equal to the filesize of the uploaded file</param>
        /// <param name="file">mediabank file to be uploaded</param>
        /// <param name="data">mediabank StoryFields (optional)</param>
        /// <param name="batchId">Id of the imagebatch (optional)</param>
        /// <param name="itemId">Id of the item (optional)</param>
        /// <param name="userEmail">Users email (optional)</param>
        /// <param name="collections">Array of collection Ids to assign the media to inside the archive (optional)</param>
        /// <param name="inGallery">Add this image to the default gallery (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of SuccessGatewayUpload</returns>
        public async System.Threading.Tasks.Task<SuccessGatewayUpload> MediaV1ArchiveUploadPostAsync(string archive, int fileSize, System.IO.Stream file, EditMedia data = default(EditMedia), string batchId = default(string), string itemId = default(string), string userEmail = default(string), List<int> collections = default(List<int>), bool? inGallery = default(bool?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            ApiResponse<SuccessGatewayUpload> localVarResponse = await MediaV1ArchiveUploadPostWithHttpInfoAsync(archive, fileSize, file, data, batchId, itemId, userEmail, collections, inGallery, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Upload media in archive 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="fileSize">Bytes must be equal to the filesize of the uploaded file</param>
        /// <param name="file">mediabank file to be uploaded</param>
        /// <param name="data">mediabank StoryFields (optional)</param>
        /// <param name="batchId">Id of the imagebatch (optional)</param>
        /// <param name="itemId">Id of the item (optional)</param>
        /// <param name="userEmail">Users email (optional)</param>
        /// <param name="collections">Array of collection Ids to assign the media to inside the archive (optional)</param>
        /// <param name="inGallery">Add this image to the default gallery (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (SuccessGatewayUpload)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<SuccessGatewayUpload>> MediaV1ArchiveUploadPostWithHttpInfoAsync(string archive, int fileSize, System.IO.Stream file, EditMedia data = default(EditMedia), string batchId = default(string), string itemId = default(string), string userEmail = default(string), List<int> collections = default(List<int>), bool? inGallery = default(bool?), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveUploadPost");
            // verify the required parameter 'file' is set
            if (file == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'file' when calling MediaApi->MediaV1ArchiveUploadPost");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "multipart/form-data"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.FormParameters.Add("fileSize", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(fileSize));
            if (data != null)
            {
                localVarRequestOptions.FormParameters.Add("data", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(data));
            }
            if (batchId != null)
            {
                localVarRequestOptions.FormParameters.Add("batchId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(batchId));
            }
            if (itemId != null)
            {
                localVarRequestOptions.FormParameters.Add("itemId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(itemId));
            }
            if (userEmail != null)
            {
                localVarRequestOptions.FormParameters.Add("userEmail", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(userEmail));
            }
            if (collections != null)
            {
                localVarRequestOptions.FormParameters.Add("collections", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(collections));
            }
            if (inGallery != null)
            {
                localVarRequestOptions.FormParameters.Add("inGallery", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(inGallery));
            }

            localVarRequestOptions.FileParameters.Add("file", file);

            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveUploadPost";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.PostAsync<SuccessGatewayUpload>("/media/v1/{archive}/upload", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveUploadPost", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Update an existing Media item with articleId 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="articleId">Article Id</param>
        /// <param name="caption">Media Caption (optional)</param>
        /// <param name="publication">Publication name (optional)</param>
        /// <param name="cmsId">CMS Id (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="timestamp">Timestamp (optional)</param>
        /// <param name="cmsKey">CMS Key (optional)</param>
        /// <param name="cmsUrl">CMS Url (optional)</param>
        /// <param name="publishedUrl">Published Url (optional)</param>
        /// <param name="publicationKey">Publication Key (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>object</returns>
        public object MediaV1ArchiveUsageArticlePost(string archive, string id, string articleId, string caption = default(string), string publication = default(string), string cmsId = default(string), string pageNumber = default(string), string timestamp = default(string), string cmsKey = default(string), string cmsUrl = default(string), string publishedUrl = default(string), string publicationKey = default(string), int operationIndex = 0)
        {
            // Positional forwarding: the order must match the WithHttpInfo signature.
            ApiResponse<object> localVarResponse = MediaV1ArchiveUsageArticlePostWithHttpInfo(archive, id, articleId, caption, publication, cmsId, pageNumber, timestamp, cmsKey, cmsUrl, publishedUrl, publicationKey, operationIndex);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Update an existing Media item with articleId 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="articleId">Article Id</param>
        /// <param name="caption">Media Caption (optional)</param>
        /// <param name="publication">Publication name (optional)</param>
        /// <param name="cmsId">CMS Id (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="timestamp">Timestamp (optional)</param>
        /// <param name="cmsKey">CMS Key (optional)</param>
        /// <param name="cmsUrl">CMS Url (optional)</param>
        /// <param name="publishedUrl">Published Url (optional)</param>
        /// <param name="publicationKey">Publication Key (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of object</returns>
        public BrameNex.Mediebank.Client.ApiResponse<object> MediaV1ArchiveUsageArticlePostWithHttpInfo(string archive, string id, string articleId, string caption = default(string), string publication = default(string), string cmsId = default(string), string pageNumber = default(string), string timestamp = default(string), string cmsKey = default(string), string cmsUrl = default(string), string publishedUrl = default(string), string publicationKey = default(string), int operationIndex = 0)
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveUsageArticlePost");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveUsageArticlePost");
            // verify the required parameter 'articleId' is set
            if (articleId == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'articleId' when calling MediaApi->MediaV1ArchiveUsageArticlePost");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "application/x-www-form-urlencoded"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            // Unlike the other item operations, the media id here is sent as a form field, not as
            // a path segment.
            localVarRequestOptions.FormParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id));
            localVarRequestOptions.FormParameters.Add("articleId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(articleId));
            if (caption != null)
            {
                localVarRequestOptions.FormParameters.Add("caption", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(caption));
            }
            if (publication != null)
            {
                localVarRequestOptions.FormParameters.Add("publication", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publication));
            }
            if (cmsId != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsId));
            }
            if (pageNumber != null)
            {
                localVarRequestOptions.FormParameters.Add("pageNumber", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(pageNumber));
            }
            // timestamp and pageNumber are strings and are sent as given, without parsing.
            if (timestamp != null)
            {
                localVarRequestOptions.FormParameters.Add("timestamp", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(timestamp));
            }
            if (cmsKey != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsKey", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsKey));
            }
            if (cmsUrl != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsUrl", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsUrl));
            }
            if (publishedUrl != null)
            {
                localVarRequestOptions.FormParameters.Add("publishedUrl", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publishedUrl));
            }
            if (publicationKey != null)
            {
                localVarRequestOptions.FormParameters.Add("publicationKey", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publicationKey));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveUsageArticlePost";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = this.Client.Post<object>("/media/v1/{archive}/usage/article", localVarRequestOptions, this.Configuration);
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveUsageArticlePost", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

        /// <summary>
        /// Update an existing Media item with articleId 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="articleId">Article Id</param>
        /// <param name="caption">Media Caption (optional)</param>
        /// <param name="publication">Publication name (optional)</param>
        /// <param name="cmsId">CMS Id (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="timestamp">Timestamp (optional)</param>
        /// <param name="cmsKey">CMS Key (optional)</param>
        /// <param name="cmsUrl">CMS Url (optional)</param>
        /// <param name="publishedUrl">Published Url (optional)</param>
        /// <param name="publicationKey">Publication Key (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of object</returns>
        public async System.Threading.Tasks.Task<object> MediaV1ArchiveUsageArticlePostAsync(string archive, string id, string articleId, string caption = default(string), string publication = default(string), string cmsId = default(string), string pageNumber = default(string), string timestamp = default(string), string cmsKey = default(string), string cmsUrl = default(string), string publishedUrl = default(string), string publicationKey = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            ApiResponse<object> localVarResponse = await MediaV1ArchiveUsageArticlePostWithHttpInfoAsync(archive, id, articleId, caption, publication, cmsId, pageNumber, timestamp, cmsKey, cmsUrl, publishedUrl, publicationKey, operationIndex, cancellationToken).ConfigureAwait(false);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Update an existing Media item with articleId 
        /// </summary>
        /// <exception cref="BrameNex.Mediebank.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archive">mediabank Archive Guid</param>
        /// <param name="id">Media Id</param>
        /// <param name="articleId">Article Id</param>
        /// <param name="caption">Media Caption (optional)</param>
        /// <param name="publication">Publication name (optional)</param>
        /// <param name="cmsId">CMS Id (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="timestamp">Timestamp (optional)</param>
        /// <param name="cmsKey">CMS Key (optional)</param>
        /// <param name="cmsUrl">CMS Url (optional)</param>
        /// <param name="publishedUrl">Published Url (optional)</param>
        /// <param name="publicationKey">Publication Key (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async System.Threading.Tasks.Task<BrameNex.Mediebank.Client.ApiResponse<object>> MediaV1ArchiveUsageArticlePostWithHttpInfoAsync(string archive, string id, string articleId, string caption = default(string), string publication = default(string), string cmsId = default(string), string pageNumber = default(string), string timestamp = default(string), string cmsKey = default(string), string cmsUrl = default(string), string publishedUrl = default(string), string publicationKey = default(string), int operationIndex = 0, System.Threading.CancellationToken cancellationToken = default(CancellationToken))
        {
            // verify the required parameter 'archive' is set
            if (archive == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'archive' when calling MediaApi->MediaV1ArchiveUsageArticlePost");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'id' when calling MediaApi->MediaV1ArchiveUsageArticlePost");
            // verify the required parameter 'articleId' is set
            if (articleId == null)
                throw new BrameNex.Mediebank.Client.ApiException(400, "Missing required parameter 'articleId' when calling MediaApi->MediaV1ArchiveUsageArticlePost");

            BrameNex.Mediebank.Client.RequestOptions localVarRequestOptions = new BrameNex.Mediebank.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "application/x-www-form-urlencoded"
            };
            string[] _accepts = new string[] {
                "application/json"
            };

            // to determine the Content-Type header
            String localVarHttpContentType = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarHttpContentType != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarHttpContentType);
            }

            // to determine the Accept header
            String localVarHttpHeaderAccept = BrameNex.Mediebank.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarHttpHeaderAccept != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarHttpHeaderAccept);
            }

            localVarRequestOptions.PathParameters.Add("archive", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(archive)); // path parameter
            localVarRequestOptions.FormParameters.Add("id", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(id));
            localVarRequestOptions.FormParameters.Add("articleId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(articleId));
            if (caption != null)
            {
                localVarRequestOptions.FormParameters.Add("caption", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(caption));
            }
            if (publication != null)
            {
                localVarRequestOptions.FormParameters.Add("publication", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publication));
            }
            if (cmsId != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsId", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsId));
            }
            if (pageNumber != null)
            {
                localVarRequestOptions.FormParameters.Add("pageNumber", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(pageNumber));
            }
            if (timestamp != null)
            {
                localVarRequestOptions.FormParameters.Add("timestamp", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(timestamp));
            }
            if (cmsKey != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsKey", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsKey));
            }
            if (cmsUrl != null)
            {
                localVarRequestOptions.FormParameters.Add("cmsUrl", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(cmsUrl));
            }
            if (publishedUrl != null)
            {
                localVarRequestOptions.FormParameters.Add("publishedUrl", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publishedUrl));
            }
            if (publicationKey != null)
            {
                localVarRequestOptions.FormParameters.Add("publicationKey", BrameNex.Mediebank.Client.ClientUtils.ParameterToString(publicationKey));
            }


            localVarRequestOptions.Operation = "MediaApi.MediaV1ArchiveUsageArticlePost";
            localVarRequestOptions.OperationIndex = operationIndex;

            // authentication (access_token) required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken) && !localVarRequestOptions.HeaderParameters.ContainsKey("Authorization"))
            {
                localVarRequestOptions.HeaderParameters.Add("Authorization", "Bearer " + this.Configuration.AccessToken);
            }

            // make the HTTP request
            var localVarResponse = await this.AsynchronousClient.PostAsync<object>("/media/v1/{archive}/usage/article", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("MediaV1ArchiveUsageArticlePost", localVarResponse);
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }
    }
}
