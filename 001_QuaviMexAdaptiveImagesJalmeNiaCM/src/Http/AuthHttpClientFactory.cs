/*
 * Returns a new, unconfigured HttpClient on each call; HttpClientService disposes it after the
 * token request.
 */
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
public class AuthHttpClientFactory : IAuthHttpClientFactory
    {
        public HttpClient CreateClient()
        {
            var httpClient = new HttpClient();
            return httpClient;
        }
    }
}
