/*
 * Gets a bearer token from the server's OAuth token endpoint with the client-credentials grant. It
 * wraps the token and the server's base URL in a Configuration for the API classes. Each call asks
 * for a new token.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using BrameNex.Mediebank.Client;

namespace BrameNex.Mediebank.Api.Tests
{
    /// <summary>
    /// The local stand-in server that test.sh starts, at MEDIEBANK_URL, and a configuration holding
    /// a fresh token from it.
    /// </summary>
    public static class MediebankServer
    {
        /// <summary>
        /// The environment variable wins, and otherwise a local default is used. Url has to end in
        /// a slash, because "oauth/token/" is appended to it directly.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("MEDIEBANK_URL") ?? "http://127.0.0.1:5080/";

        public static Configuration Configuration()
        {
            using var http = new HttpClient();
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "client_credentials", ["client_id"] = "example-client", ["client_secret"] = "example-secret"
            });
            var reply = http.PostAsync(Url + "oauth/token/", form).Result;
            // A failed token request throws here, before any test builds an API class.
            reply.EnsureSuccessStatusCode();
            var token = JObject.Parse(reply.Content.ReadAsStringAsync().Result).Value<string>("access_token");
            return new Configuration { BasePath = Url, AccessToken = token };
        }
    }
}
