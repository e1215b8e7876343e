using System;

namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// Turns a response into an exception, or returns null when the response is accepted.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IApiResponse response);

    /// <summary>
    /// Read-only view of the settings that the API classes pass to the client on each call.
    /// </summary>
    public interface IReadableConfiguration
    {
        string AccessToken { get; }
        string BasePath { get; }
    }

    /// <summary>
    /// Settings for the API classes: the base path of the API and the bearer token.
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// Turns every response with a status of 400 or more into an ApiException carrying the status.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            int status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, string.Format("Error calling {0}: {1}", methodName, response.RawContent), response.RawContent);
            return null;
        };

        public string AccessToken { get; set; }

        public string BasePath { get; set; }

        /// <summary>
        /// Layers the second configuration over the first: each value set in the second wins.
        /// </summary>
        public static IReadableConfiguration MergeConfigurations(IReadableConfiguration first, IReadableConfiguration second)
        {
            if (second == null) return first ?? GlobalConfiguration.Instance;
            return new Configuration
            {
                AccessToken = second.AccessToken ?? first.AccessToken,
                BasePath = second.BasePath ?? first.BasePath
            };
        }
    }

    /// <summary>
    /// The configuration that every API class starts from.
    /// </summary>
    public class GlobalConfiguration : Configuration
    {
        private static IReadableConfiguration _instance = new GlobalConfiguration { BasePath = "https://api.ralrovan.no" };

        public static IReadableConfiguration Instance
        {
            get { return _instance; }
            set { _instance = value ?? throw new ArgumentNullException("value"); }
        }
    }
}
