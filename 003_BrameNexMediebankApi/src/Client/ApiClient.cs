using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// Sends the calls of the API classes without waiting.
    /// </summary>
    public interface IAsynchronousClient
    {
        Task<ApiResponse<T>> GetAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<ApiResponse<T>> PostAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<ApiResponse<T>> PatchAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    /// <summary>
    /// Sends the calls of the API classes and waits for the answer.
    /// </summary>
    public interface ISynchronousClient
    {
        ApiResponse<T> Get<T>(string path, RequestOptions options, IReadableConfiguration configuration = null);
        ApiResponse<T> Post<T>(string path, RequestOptions options, IReadableConfiguration configuration = null);
        ApiResponse<T> Patch<T>(string path, RequestOptions options, IReadableConfiguration configuration = null);
    }

    /// <summary>
    /// Sends requests over System.Net.Http to its own base path and reads the answers with
    /// Newtonsoft.Json. A Stream or a string is handed back as the raw body.
    /// </summary>
    public class ApiClient : ISynchronousClient, IAsynchronousClient
    {
        /// <summary>
        /// Clients built from a base path share one HttpClient; the path is kept by each client.
        /// </summary>
        private static readonly HttpClient SharedHttpClient = new HttpClient();

        private readonly HttpClient _httpClient;
        private readonly string _basePath;

        public ApiClient() : this((string)null)
        {
        }

        public ApiClient(string basePath) : this(SharedHttpClient, basePath)
        {
        }

        /// <summary>
        /// Sends through the given HttpClient, to its BaseAddress.
        /// </summary>
        public ApiClient(HttpClient client) : this(client, client.BaseAddress?.ToString())
        {
        }

        private ApiClient(HttpClient client, string basePath)
        {
            _httpClient = client;
            _basePath = basePath ?? GlobalConfiguration.Instance.BasePath;
        }

        public ApiResponse<T> Get<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
        {
            return GetAsync<T>(path, options, configuration).GetAwaiter().GetResult();
        }

        public ApiResponse<T> Post<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
        {
            return PostAsync<T>(path, options, configuration).GetAwaiter().GetResult();
        }

        public ApiResponse<T> Patch<T>(string path, RequestOptions options, IReadableConfiguration configuration = null)
        {
            return PatchAsync<T>(path, options, configuration).GetAwaiter().GetResult();
        }

        public Task<ApiResponse<T>> GetAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync<T>(HttpMethod.Get, path, options, cancellationToken);
        }

        public Task<ApiResponse<T>> PostAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync<T>(HttpMethod.Post, path, options, cancellationToken);
        }

        public Task<ApiResponse<T>> PatchAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync<T>(new HttpMethod("PATCH"), path, options, cancellationToken);
        }

        private async Task<ApiResponse<T>> SendAsync<T>(HttpMethod method, string path, RequestOptions options, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(method, BuildUri(path, options)))
            {
                request.Content = BuildContent(options);
                foreach (var header in options.HeaderParameters)
                {
                    if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) continue;
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                using (var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    string raw = Encoding.UTF8.GetString(body);
                    var headers = new Multimap<string, string>();
                    foreach (var header in response.Headers.Concat(response.Content.Headers))
                        foreach (var value in header.Value)
                            headers.Add(header.Key, value);

                    T data = default(T);
                    if (response.IsSuccessStatusCode)
                    {
                        if (typeof(T) == typeof(Stream))
                            data = (T)(object)new MemoryStream(body);
                        else if (typeof(T) == typeof(string))
                            data = (T)(object)raw;
                        else if (raw.Length > 0)
                            data = JsonConvert.DeserializeObject<T>(raw);
                    }

                    return new ApiResponse<T>(response.StatusCode, headers, data, raw)
                    {
                        ErrorText = response.IsSuccessStatusCode ? null : response.ReasonPhrase
                    };
                }
            }
        }

        private Uri BuildUri(string path, RequestOptions options)
        {
            foreach (var parameter in options.PathParameters)
                path = path.Replace("{" + parameter.Key + "}", Uri.EscapeDataString(parameter.Value));
            var url = new StringBuilder(_basePath.TrimEnd('/')).Append(path);
            char separator = '?';
            foreach (var parameter in options.QueryParameters)
                foreach (var value in parameter.Value)
                {
                    url.Append(separator).Append(Uri.EscapeDataString(parameter.Key)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
                    separator = '&';
                }
            return new Uri(url.ToString());
        }

        private static HttpContent BuildContent(RequestOptions options)
        {
            if (options.FileParameters.Count > 0)
            {
                var multipart = new MultipartFormDataContent();
                foreach (var field in options.FormParameters)
                    multipart.Add(new StringContent(field.Value ?? ""), field.Key);
                foreach (var file in options.FileParameters)
                    foreach (var stream in file.Value)
                    {
                        var content = new StreamContent(stream);
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                        multipart.Add(content, file.Key, (stream as FileStream)?.Name is string name ? Path.GetFileName(name) : file.Key);
                    }
                return multipart;
            }
            if (options.FormParameters.Count > 0)
                return new FormUrlEncodedContent(options.FormParameters);
            return null;
        }
    }
}
