/*
 * Builds an OAuth client-credentials form and passes it, with the domain and the token endpoint
 * URL, to the HTTP client service, which returns the access token. Credentials come from the first
 * configured site whose domain matches, else from the top-level options. If neither supplies a
 * client id and secret, it throws. Both injected dependencies are required to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Utils;
using EPiServer.Logging;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class CredentialsService : ICredentialsService
    {
        private static readonly ILogger _logger = LogManager.GetLogger();
        private readonly MediebankOptions _mediebankOptions;
        private readonly IHttpClientService _httpClientService;

        public CredentialsService(MediebankOptions mediebankOptions, IHttpClientService httpClientService)
        {
            _mediebankOptions = mediebankOptions ?? throw new ArgumentNullException(nameof(mediebankOptions));
            _httpClientService = httpClientService ?? throw new ArgumentNullException(nameof(httpClientService));
        }

        public MediebankAccessToken GetAccessToken(string domainName = "default")
        {
            // AuthorizationUrl is concatenated as is, so it needs a trailing slash for the path to
            // join correctly.
            var credentialsApiEndpoint = _mediebankOptions.AuthorizationUrl + "oauth/token/";

            var formData = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "client_credentials")
            };

            // Sites may be null; the null-conditional then yields null and control falls through
            // to the single-site branch. Matching is exact and case-sensitive, and with duplicate
            // domains the first entry wins.
            var credentials = _mediebankOptions.Sites?
                .FirstOrDefault(x => x.Domain == domainName);

            if (credentials != null) // When Using multiple sites
            {
                formData.Add(new KeyValuePair<string, string>("client_id", credentials.ClientId));
                formData.Add(new KeyValuePair<string, string>("client_secret", credentials.ClientSecret));
            }
            else // When using one site only
            {
                // Both top-level values must be non-null, otherwise no form can be built and the
                // exception below is thrown.
                if (_mediebankOptions.ClientId != null && _mediebankOptions.ClientSecret != null)
                {
                    formData.Add(new KeyValuePair<string, string>("client_id", _mediebankOptions.ClientId));
                    formData.Add(new KeyValuePair<string, string>("client_secret", _mediebankOptions.ClientSecret));
                }
                else
                {
                    throw new InvalidOperationException("No credentials found for the current domain '" + domainName + "'.");
                }
            }

            return _httpClientService.CallRemoteCredentialsApi(domainName, credentialsApiEndpoint, formData);
        }
    }
}
