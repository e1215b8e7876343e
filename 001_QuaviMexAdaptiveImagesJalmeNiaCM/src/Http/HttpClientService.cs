/*
 * Requests an access token with a form-encoded client-credentials post and turns the JSON reply
 * into a token with an absolute expiry time. The call blocks on the asynchronous HTTP methods, and
 * failures are wrapped in the integration's own exception.
 */
using System.Collections.Generic;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
    public class HttpClientService : IHttpClientService
    {
        private static readonly EPiServer.Logging.ILogger _logger = EPiServer.Logging.LogManager.GetLogger();
        
        private readonly IAuthHttpClientFactory _httpClientFactory;

        public HttpClientService(IAuthHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public MediebankAccessToken CallRemoteCredentialsApi(string domainName, string apiUrl, List<KeyValuePair<string, string>> formData)
        {
            using (var httpClient = _httpClientFactory.CreateClient())
            {
                try
                {
                    // Blocks on the task with Result; a non-2xx status makes
                    // EnsureSuccessStatusCode throw, which the catch below wraps.
                    var response = httpClient.PostAsync(apiUrl, new FormUrlEncodedContent(formData)).Result;
                    response.EnsureSuccessStatusCode();

                    var responseContent = response.Content.ReadAsStringAsync().Result;
                    var responseData = JObject.Parse(responseContent);

                    _logger.Trace("Got new access token");
                    var accessToken =  responseData.Value<string>("access_token");
                    int expiresIn =  responseData.Value<int>("expires_in");
                    // An empty token or a non-positive lifetime is rejected instead of being
                    // returned as an already expired token.
                    if(String.IsNullOrEmpty(accessToken) || expiresIn <= 0)
                    {
                        throw new QuaviMexMediebankException("Invalid access token or expiry time.");
                    }

                    // expires_in seconds become an absolute local time: 3600 received at 10:00
                    // gives 11:00, which AccessTokenManager compares with DateTimeProvider's local
                    // clock.
                    return new MediebankAccessToken {
                        AccessToken = accessToken,
                        ExpiresIn = DateTime.Now.AddSeconds(expiresIn),
                        Domain = domainName
                    };
                }
                catch(Exception ex)
                {
                    _logger.Error("Error getting Access token from Client credentials", ex);
                    throw new QuaviMexMediebankException("Error getting accesstoken", ex);
                }
            }
        }
    }
}
