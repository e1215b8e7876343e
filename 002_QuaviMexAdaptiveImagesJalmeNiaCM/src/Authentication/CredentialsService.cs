/*
 * Gets an access token through the OAuth client-credentials flow. It posts the configured client
 * id and secret as form fields to the authorization URL, then wraps the returned token and its
 * absolute expiry in a MediebankAccessToken. The constructor rejects null dependencies. Each call
 * gets a new HttpClient from the factory and disposes it afterwards.
 */
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication;
using EPiServer.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public class CredentialsService : ICredentialsService
    {
        static readonly ILogger _logger = LogManager.GetLogger();

        private readonly MediebankOptions _mediebankOptions;
        private readonly IAuthHttpClientFactory _httpClientFactory;

        public CredentialsService(MediebankOptions mediebankOptions,
                                  IAuthHttpClientFactory httpClientFactory)
        {
            _mediebankOptions = mediebankOptions ?? throw new ArgumentNullException(nameof(mediebankOptions));
            _httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
        }

        public MediebankAccessToken GetAccessToken()
        {
            // The path is appended by plain concatenation, so AuthorizationUrl needs a trailing
            // slash or the two segments run together.
            var url = _mediebankOptions.AuthorizationUrl + "oauth/token/";
            var parameters = new List<KeyValuePair<string, string>>();

            parameters.Add(new KeyValuePair<string, string>("grant_type", "client_credentials"));
            parameters.Add(new KeyValuePair<string, string>("client_id", _mediebankOptions.ClientId));
            parameters.Add(new KeyValuePair<string, string>("client_secret", _mediebankOptions.ClientSecret));

            using (var httpClient = _httpClientFactory.CreateClient())
            {
                try
                {
                    // Blocks the calling thread on Result until the response arrives, so the
                    // method is synchronous.
                    var response = httpClient.PostAsync(url, new FormUrlEncodedContent(parameters)).Result;
                    // A non-success status throws HttpRequestException here, which is logged and
                    // rethrown below.
                    response.EnsureSuccessStatusCode();

                    var jsonResponse = JObject.Parse(response.Content.ReadAsStringAsync().Result);

                    _logger.Trace("Got new access token");

                    string accessToken = jsonResponse.Value<string>("access_token");
                    int expiresIn = jsonResponse.Value<int>("expires_in");
                    
                    // A missing or empty token, or a zero or negative lifetime, throws
                    // InvalidOperationException, which the catch below does not handle, so it
                    // propagates unlogged.
                    if (string.IsNullOrEmpty(accessToken) || expiresIn <= 0)
                    {
                        throw new InvalidOperationException("Invalid access token or expiry time.");
                    }

                    // Expiry is in local time: expires_in of 3600 received at 10:00 gives 11:00.
                    return new MediebankAccessToken { AccessToken = accessToken, TokenExpiryTime = DateTime.Now.AddSeconds(expiresIn) };

                }
                catch (HttpRequestException ex)
                {
                    _logger.Error("Error getting Access token from Client credentials", ex);

                    throw;
                }

            }
        }
    }
}
