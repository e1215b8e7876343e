using System;
using System.Configuration;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Initialization;
using TedGustaf.Episerver.AdaptiveImages.Providers;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization
{
    /// <summary>
    /// Depends on the add-on's own DependenciesInitialization so that ImageProviderFactory is ready
    /// before the "RALROVAN" provider is registered.
    /// </summary>
    [InitializableModule]
    [ModuleDependency(typeof(TedGustaf.Episerver.AdaptiveImages.Initialization.DependenciesInitialization))]
    public class MediebankProviderInitialization : IInitializableModule
    {
        private static readonly ILogger _logger = LogManager.GetLogger();
        private readonly bool _enableProvider;
        public MediebankProviderInitialization()
        {
            // Defaults to false when the setting is missing or unparsable, matching
            // DependenciesInitialization.
            if (Boolean.TryParse(ConfigurationManager.AppSettings["mediebank.Enabled"], out var mediebankEnabled))
            {
                _enableProvider = mediebankEnabled;
            }
            _logger.Information("Mediebank ProviderInitialization enabled: " + _enableProvider);
        }

        public void Uninitialize(InitializationEngine context)
        {
            // Removes the provider by the name "RALROVAN" even when it was never registered, because
            // this runs regardless of the enabled flag.
            ImageProviderFactory.Instance.Remove("RALROVAN");
        }

        public void Initialize(InitializationEngine context)
        {
            if (!_enableProvider)
            {
                return;
            }

            // IMediebankService is only registered when the same flag is true, so this lookup must
            // stay behind the enabled check.
            var mediebankService = ServiceLocator.Current.GetInstance<IMediebankService>();
            ImageProviderFactory.Instance.Register(new MediebankAdaptiveImagesProvider(mediebankService));
            
            _logger.Information("Mediebank ProviderInitialization initialized");
        }
    }
}
