/*
 * Registers the Mediebank client services in the container when mediebank.Enabled is true in
 * appSettings. ConfigureContainer reads the client id and secret into a singleton MediebankOptions
 * and registers the credentials, token, client and service types as singletons. HttpClients built
 * here take their base address from MediebankOptions resolved through ServiceLocator, which works
 * because the factories run on first resolution, after the container is built. Initialize and
 * Uninitialize do nothing.
 */
using System;
using System.Configuration;
using System.Net.Http;
using BrameNex.Mediebank.Client;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication.RENLATRA.Nettsider.Core.Helpers;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization
{
    [InitializableModule]
    internal class DependenciesInitialization : IConfigurableModule
    {
        private static readonly ILogger _logger = LogManager.GetLogger();

        /// <summary>
        /// False unless the setting parses as true; a missing or unparseable value skips every
        /// registration below.
        /// </summary>
        private readonly bool _enableProvider;
        public DependenciesInitialization()
        {
            if (Boolean.TryParse(ConfigurationManager.AppSettings["mediebank.Enabled"], out var mediebankEnabled))
            {
                _enableProvider = mediebankEnabled;
            }
        }

        public void ConfigureContainer(ServiceConfigurationContext context)
        {
            if (!_enableProvider)
            {
                return;
            }
     
            var mediebankOptions = new MediebankOptions();
            mediebankOptions.ClientId = ConfigurationManager.AppSettings.Get("mediebank.ClientId");
            mediebankOptions.ClientSecret = ConfigurationManager.AppSettings.Get("mediebank.ClientSecret");
            // Fixed value, not read from configuration.
            mediebankOptions.DropDownOption = "orientation";

            // Only null is rejected, so an empty value passes; the exception stops the container
            // setup.
            if (mediebankOptions.ClientId == null || mediebankOptions.ClientSecret == null)
            {
                throw new QuaviMexMediebankException("Missing configuration of ClientId/ClientSecret. please add values for 'mediebankConfig.ClientId' and 'mediebankConfig.ClientSecret' to appSettings section of web.config");
            }

            context.Services.AddSingleton(mediebankOptions);
            context.Services.AddSingleton<ICredentialsService, CredentialsService>();
            // As a singleton, one AccessTokenManager and its cached token serve the whole
            // application.
            context.Services.AddSingleton<IAccessTokenManager, AccessTokenManager>();
            context.Services.AddSingleton<IAuthHttpClientFactory, AuthHttpClientFactory>();
            context.Services.AddSingleton<IDateTimeProvider, DateTimeProvider>();

            // Each factory builds its own HttpClient and wraps it in an ApiClient, which
            // implements the client interface.
            context.Services.AddSingleton<IAsynchronousClient>((conf) =>
            {
                var httpClient = ConfigureHttpClient();
                return new ApiClient(httpClient);
            });

            context.Services.AddSingleton<ISynchronousClient>((conf) =>
            {
                var httpClient = ConfigureHttpClient();
                return new ApiClient(httpClient);
            });

            // The concrete ApiClient is registered separately, so resolving it directly gives an
            // instance built by the container, not one of the two from the factories above.
            context.Services.AddSingleton<ApiClient,ApiClient>();
            context.Services.AddSingleton<IMediebankApiHttpClient, MediebankApiHttpClient>();
            context.Services.AddSingleton<IMediebankFacetHttpClient, MediebankFacetHttpClient>();
            context.Services.AddSingleton<IMediebankService, MediebankService>();
            // A further HttpClient singleton with the same base address, separate from the two
            // wrapped in ApiClient.
            context.Services.AddSingleton<HttpClient>((http) => ConfigureHttpClient());
            
            _logger.Information("Mediebank DependenciesInitialization initialized");
        }

        private static HttpClient ConfigureHttpClient()
        {
            var httpClient = new HttpClient();
            // Resolved through ServiceLocator, so this may only run once the container is built;
            // each call creates a new HttpClient.
            var mediebankOptions = ServiceLocator.Current.GetInstance<MediebankOptions>();
            httpClient.BaseAddress = new Uri(mediebankOptions.BaseAddress);
            return httpClient;
        }

        public void Initialize(InitializationEngine context)
        {
            
        }

        public void Uninitialize(InitializationEngine context)
        {
        }
    }
}
