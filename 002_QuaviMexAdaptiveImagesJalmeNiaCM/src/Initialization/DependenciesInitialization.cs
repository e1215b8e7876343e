/*
 * Registers the bank's client services in the CMS container, but only when the app setting
 * mediebank.Enabled parses as true. The constructor reads the flag once. ConfigureContainer then
 * builds MediebankOptions from the client id, secret and address settings and registers the
 * authentication services and API clients as singletons. It also adds factory registrations that
 * create HttpClient instances from the options' base address. Initialize and Uninitialize do nothing.
 */
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using System;
using System.Configuration;
using BrameNex.Mediebank.Client;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication.RENLATRA.Nettsider.Core.Helpers;
using HttpClient = System.Net.Http.HttpClient;
using EPiServer.Framework;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization;

[InitializableModule]
internal class DependenciesInitialization : IConfigurableModule, IInitializableModule
{
    private static readonly ILogger _logger = LogManager.GetLogger();
    /// <summary>
    /// Stays false when the setting is missing or unparsable, in which case nothing is registered.
    /// </summary>
    private readonly bool _enableProvider;

    public DependenciesInitialization()
    {
        if (Boolean.TryParse(ConfigurationManager.AppSettings["mediebank.Enabled"], out var enableProvider))
        {
            this._enableProvider = enableProvider;
        }
    }

    public void ConfigureContainer(ServiceConfigurationContext context)
    {
        if (!this._enableProvider)
        {
            return;
        }

        var mediebankOptions = new MediebankOptions()
        {
            ClientId = ConfigurationManager.AppSettings.Get("mediebank.ClientId"),
            ClientSecret = ConfigurationManager.AppSettings.Get("mediebank.ClientSecret"),
            DropDownOption = "orientation",
        };
        mediebankOptions.BaseAddress = ConfigurationManager.AppSettings.Get("mediebank.BaseAddress") ?? mediebankOptions.BaseAddress;
        mediebankOptions.AuthorizationUrl = ConfigurationManager.AppSettings.Get("mediebank.AuthorizationUrl") ?? mediebankOptions.AuthorizationUrl;

        // Startup fails with an exception when either credential setting is absent; an empty value
        // passes this check.
        if (mediebankOptions.ClientId == null || mediebankOptions.ClientSecret == null)
        {
            throw new QuaviMexMediebankException("Missing configuration of ClientId/ClientSecret. please add values for 'mediebankConfig.ClientId' and 'mediebankConfig.ClientSecret' to appSettings section of web.config");
        }
        context.Services.AddSingleton(mediebankOptions);

        context.Services.AddSingleton<Authentication.ICredentialsService, Authentication.CredentialsService>()
            .AddSingleton<IAccessTokenManager, AccessTokenManager>()
            .AddSingleton<IAuthHttpClientFactory, AuthHttpClientFactory>()
            .AddSingleton<IDateTimeProvider, DateTimeProvider>();

        // These factories run when the service is first resolved, not while the container is being
        // configured.
        context.Services.AddSingleton<IAsynchronousClient>(conf => new ApiClient(ConfigureHttpClient()));
        context.Services.AddSingleton<ISynchronousClient>(conf => new ApiClient(ConfigureHttpClient()));
        context.Services.AddSingleton<ApiClient, ApiClient>();
        context.Services.AddSingleton<IMediebankApiHttpClient, MediebankApiHttpClient>();
        context.Services.AddSingleton<IMediebankFacetHttpClient, MediebankFacetHttpClient>();
        context.Services.AddSingleton<IMediebankService, MediebankService>();

        context.Services.AddSingleton<HttpClient>(http => ConfigureHttpClient());
            
        _logger.Information("Mediebank DependenciesInitialization initialized");
    }

    private static HttpClient ConfigureHttpClient()
    {
        var client = new HttpClient();
        // Reads the options from the service locator at call time, so it relies on the container
        // already holding the MediebankOptions singleton registered above. new Uri throws if
        // BaseAddress is null or not an absolute address.
        var mediebankOptions = ServiceLocator.Current.GetInstance<MediebankOptions>();
        client.BaseAddress = new Uri(mediebankOptions.BaseAddress);

        return client;
    }

    public void Initialize(InitializationEngine context) { }

    public void Uninitialize(InitializationEngine context) { }
}
