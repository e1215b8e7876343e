/*
 * Builds a new HttpClient on every call, behind an interface callers can depend on.
 */
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class AuthHttpClientFactory : IAuthHttpClientFactory
    {
        public HttpClient CreateClient()
        {
            // Nothing is cached or disposed here; the caller owns each returned client.
            var client = new HttpClient();
            return client;
        }
    }

    public interface IAuthHttpClientFactory
    {
        HttpClient CreateClient();
    }
}
