/*
 * Declares a factory that returns an HttpClient and takes no arguments.
 */
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
    public interface IAuthHttpClientFactory
    {
        HttpClient CreateClient();
    }
}
