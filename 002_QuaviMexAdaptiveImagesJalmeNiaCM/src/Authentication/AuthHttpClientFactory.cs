/*
 * Returns a new HttpClient on every call, with no base address or headers set.
 */
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public class AuthHttpClientFactory : IAuthHttpClientFactory
    {
        public HttpClient CreateClient()
        {
            return new HttpClient();
        }
    }
}
