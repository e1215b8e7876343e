/*
 * Chooses the client credentials for a site and asks HttpClientService for a token with them. A
 * Sites entry whose Domain equals the requested domain takes precedence. Otherwise the top-level
 * ClientId and ClientSecret are used, and with neither, no request is made.
 */
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class CredentialsService : ICredentialsService
    {
        private readonly MediebankOptions _mediebankOptions;
        private readonly IHttpClientService _httpClientService;

        public CredentialsService(MediebankOptions mediebankOptions, IHttpClientService httpClientService)
        {
            _mediebankOptions = mediebankOptions ?? throw new ArgumentNullException(nameof(mediebankOptions));
            _httpClientService = httpClientService ?? throw new ArgumentNullException(nameof(httpClientService));
        }
        /// <summary>
        /// Uses the literal domain "default", which gets site credentials only if a Sites entry has
        /// that exact Domain.
        /// </summary>
        public MediebankAccessToken GetAccessToken()
        {
            return GetAccessToken("default");
        }
        public MediebankAccessToken GetAccessToken(String domainName)
        {
            // AuthorizationUrl is joined by plain concatenation, so it must end in a slash for the
            // path to form correctly.
            var apiUrl = _mediebankOptions.AuthorizationUrl + "oauth/token/";

            var formData = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "client_credentials")
            };

            // Matching is exact and case-sensitive, and the first matching entry wins if domains
            // repeat.
            var credentials = _mediebankOptions.Sites?.FirstOrDefault(x => x.Domain == domainName);
            if (credentials != null)
            {
                formData.Add(new KeyValuePair<string, string>("client_id", credentials.ClientId));
                formData.Add(new KeyValuePair<string, string>("client_secret", credentials.ClientSecret));
            }
            else if(_mediebankOptions.ClientId!=null && _mediebankOptions.ClientSecret!=null) 
            {
                formData.Add(new KeyValuePair<string, string>("client_id", _mediebankOptions.ClientId));
                formData.Add(new KeyValuePair<string, string>("client_secret", _mediebankOptions.ClientSecret));
            }
            else
            {
                // Returns null when no credentials apply, without calling the server.
                return null;
            }
           return _httpClientService.CallRemoteCredentialsApi(domainName, apiUrl, formData);
        }
    }
}
