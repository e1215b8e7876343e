/*
 * Registers the bank as an image provider with the adaptive image add-on's provider factory when
 * mediebank.Enabled parses as true. This module runs after the add-on's own dependency module, and
 * the provider wraps the IMediebankService registered by the bank's dependency module.
 */
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using System;
using System.Configuration;
using TedGustaf.Episerver.AdaptiveImages.Providers;
using EPiServer.Framework;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization;

[InitializableModule]
[ModuleDependency(typeof(TedGustaf.Episerver.AdaptiveImages.Initialization.DependenciesInitialization))]
public class MediebankProviderInitialization : IInitializableModule
{
    private static readonly ILogger _logger = LogManager.GetLogger();
    private readonly bool _enableProvider;

    public MediebankProviderInitialization()
    {
        if (Boolean.TryParse(ConfigurationManager.AppSettings["mediebank.Enabled"], out var enableProvider))
        {
            this._enableProvider = enableProvider;
        }

        _logger.Information("Mediebank ProviderInitialization enabled: " + this._enableProvider);
    }

    public void Uninitialize(InitializationEngine context)
    {
        // Removes the provider registered under the name "RALROVAN", whatever the enabled flag is.
        ImageProviderFactory.Instance.Remove(MediebankAdaptiveImagesProvider.RALROVANProviderMediebank);
    }

    public void Initialize(InitializationEngine context)
    {
        if (!this._enableProvider)
        {
            return;
        }

        // Resolving the service here needs the registration from ConfigureContainer, which exists
        // only when the same flag is true.
        var mediebankService = ServiceLocator.Current.GetInstance<IMediebankService>();
        var provider = new MediebankAdaptiveImagesProvider(mediebankService);

        var imageProviderFactory = ImageProviderFactory.Instance;
        imageProviderFactory.Register(provider);

        _logger.Information("Mediebank ProviderInitialization initialized");
    }
}
