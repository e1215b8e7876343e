/*
 * Declares a call to a remote credentials endpoint that turns a domain name, API URL and form
 * fields into an access token.
 */
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using System.Collections.Generic;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
    public interface IHttpClientService
    {
        MediebankAccessToken CallRemoteCredentialsApi(string domainName, string apiUrl, List<KeyValuePair<string, string>> formData);
    }
}
