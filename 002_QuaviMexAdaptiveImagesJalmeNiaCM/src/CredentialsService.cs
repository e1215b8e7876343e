/*
 * Fetches an OAuth access token by client-credentials grant and caches it per instance. The first
 * GetAccessToken call posts the client id and secret as a form to the authorization URL, parses
 * the JSON reply and keeps its access_token. Later calls return that token without another
 * request.
 */
using System.Collections.Specialized;
using System.Net;
using EPiServer.Logging;
using Newtonsoft.Json.Linq;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
    public interface ICredentialsService
    {
        string GetAccessToken();
    }

    public class CredentialsService : ICredentialsService
    {
        /// <summary>
        /// Static, so each constructor call replaces the options used by every instance.
        /// </summary>
        private static MediebankOptions _mediebankOptions;
        private string _accessTokenCache;
        private static readonly ILogger _logger = LogManager.GetLogger();

        public CredentialsService(MediebankOptions mediebankOptions)
        {
            _mediebankOptions = mediebankOptions;
        }

        public string GetAccessToken()
        {
            // The cache stays null after a failed request or a reply without access_token, so the
            // next call requests again.
            if (_accessTokenCache != null)
            {
                _logger.Trace("Reuse accesstoken");
                return _accessTokenCache;
            }

            // The authorization URL must end with a slash, since the path is appended directly.
            string url = _mediebankOptions.AuthorizationUrl + "oauth/token/";
            var utfString = "";
            using (var client = new WebClient())
            {
                var values = new NameValueCollection
                {
                    {"grant_type", "client_credentials"},
                    {"client_id", _mediebankOptions.ClientId},
                    {"client_secret", _mediebankOptions.ClientSecret}
                };
                JObject credentialsObject;
                try
                {
                    var response = client.UploadValues(url, "POST", values);
                    utfString = System.Text.Encoding.UTF8.GetString(response);
                }
                catch (WebException e)
                {
                    // Logged as critical and rethrown, leaving the cache untouched.
                    _logger.Log(Level.Critical, "Error getting client credentials", e);
                    throw;
                }

                credentialsObject = JObject.Parse(utfString);
                _logger.Trace("Got new access token");

                _accessTokenCache = credentialsObject.Value<string>("access_token");
            }

            return _accessTokenCache;
        }
    }
}
