/*
 * Registers the archive integration with the dependency container and then adds it to the Adaptive
 * Images provider factory. It reads the MediebankConfiguration section and leaves the services
 * unchanged when the section is missing or Enabled is false. The typed API clients get their base
 * address from the same options, while the token request uses a plain client from
 * AuthHttpClientFactory. Any exception during setup is logged as a warning and the collection is
 * returned, so the site starts without the provider.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using BrameNex.Mediebank.Client;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http;
using Microsoft.Extensions.Configuration;
using AdaptiveImages.Providers;
using System.Net.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Initialization
{
    public static class ServiceCollectionExtensions
    {
        private static readonly EPiServer.Logging.ILogger _logger = EPiServer.Logging.LogManager.GetLogger();

        public static IServiceCollection AddMediebank(this IServiceCollection services, IConfiguration configuration)
        {
            try
            {
                var config = configuration.GetSection("MediebankConfiguration");
                var mediebankOptions = config.Get<MediebankOptions>();
                if (mediebankOptions == null)
                {
                    _logger.Warning("RALROVAN Mediebank options not found in configuration");
                    return services;
                }
                if (mediebankOptions.Enabled == false)
                {
                    _logger.Warning("RALROVAN Mediebank is disabled in configuration");
                    return services;
                }

                Console.WriteLine("Adding RALROVAN Mediebank Adaptive Images provider");
                // The bound options object is registered as one shared instance, so every consumer
                // reads the same configuration.
                services.AddSingleton(mediebankOptions);
                services.AddHttpClient<BrameNex.Mediebank.Client.IAsynchronousClient>(ConfigureClient);
                services.AddHttpClient<BrameNex.Mediebank.Client.ISynchronousClient>(ConfigureClient);
                services.AddHttpClient<BrameNex.Mediebank.Client.ApiClient>(ConfigureClient);
                services.AddSingleton<ICredentialsService, CredentialsService>();
                // A singleton token cache keeps tokens across the transient services that request
                // them.
                services.AddSingleton<IAccessTokenCache, AccessTokenCache>();
                services.AddSingleton<IAccessTokenManager,AccessTokenManager>();
                services.AddSingleton<Http.IAuthHttpClientFactory, Http.AuthHttpClientFactory>();
                services.AddSingleton<IDateTimeProvider, DateTimeProvider>();
                services.AddTransient<IMediebankApiHttpClient, MediebankApiHttpClient>();
                services.AddTransient<IMediebankFacetHttpClient, MediebankFacetHttpClient>();
                services.AddTransient<IMediebankService, MediebankService>();
                services.AddTransient<ISiteIdentifier, SiteIdentifier>();
                services.AddTransient<IHttpClientService, HttpClientService>();

                // Builds a provider from the registrations made so far to resolve the service for
                // the factory; this container is separate from the one the host builds later.
                var sp = services.BuildServiceProvider();
                RegisterMediebankImagesProvider(sp.GetService<IMediebankService>());     
            }
            catch(Exception e)
            {
                _logger.Warning("RALROVAN Mediebank adapter for Adaptive Images was not initialized. Check configuration", e);

            }

            return services;
        }

        private static void RegisterMediebankImagesProvider(IMediebankService mediebankService)
        {
            // Adds the provider to the shared factory instance.
            ImageProviderFactory.Instance.Register(new MediebankAdaptiveImagesProvider(mediebankService));
        }

        /// <summary>
        /// Sets each typed client's base address from the options; a null BaseAddress makes the Uri
        /// constructor throw when the client is created.
        /// </summary>
        private static void ConfigureClient(IServiceProvider serviceProvider, HttpClient httpClient)
        {
            var options = serviceProvider.GetService<MediebankOptions>();
            httpClient.BaseAddress = new Uri(options.BaseAddress);
        }
    }
}
