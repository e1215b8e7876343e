/*
 * Supplies HttpClient instances, and CredentialsService disposes each one after a single token
 * request.
 */
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public interface IAuthHttpClientFactory
    {
        HttpClient CreateClient();
    }
}
