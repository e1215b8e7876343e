using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using EPiServer.Core;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Providers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Tests
{
    /// <summary>
    /// Does the CMS 11 host's part: the mediebank.* appSettings, pointing at the stand-in server
    /// that test.sh starts, and the initialization modules run and stopped as the host does.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("MEDIEBANK_URL") ?? "http://127.0.0.1:5080/";

        private readonly InitializationEngine _engine = new InitializationEngine(typeof(MediebankAdaptiveImagesProvider).Assembly);

        public Host(Dictionary<string, string> settings = null)
        {
            // Under Mono, ConfigurationManager.AppSettings is read from the client configuration
            // system's Configuration on each access, so the settings are written there.
            _ = ConfigurationManager.AppSettings;
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var appSettings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system)).AppSettings.Settings;
            appSettings.Clear();
            var values = new Dictionary<string, string>
            {
                ["mediebank.Enabled"] = "true",
                ["mediebank.ClientId"] = "example-client",
                ["mediebank.ClientSecret"] = "example-secret",
                ["mediebank.BaseAddress"] = Url,
                ["mediebank.AuthorizationUrl"] = Url,
                ["mediebank.GetAlternateTextFromMediebank"] = "true",
                ["mediebank.EnableCloudflare"] = "true",
                ["mediebank.CloudflareImagesHostname"] = "images.example.com",
                ["mediebank.CloudflareSiteHostname"] = "www.example.com",
            };
            foreach (var setting in settings ?? new Dictionary<string, string>()) values[setting.Key] = setting.Value;
            foreach (var value in values)
                if (value.Value != null) appSettings.Add(value.Key, value.Value);
            _engine.Initialize();
        }

        public IImageProvider Provider => ImageProviderFactory.Instance.Resolve("RALROVAN");

        public T Get<T>() => ServiceLocator.Current.GetInstance<T>();

        public void Save(IContent content) => ((ContentEvents)Get<IContentEvents>()).RaiseSavingContent(content);

        public void Dispose() => _engine.Uninitialize();
    }

    public class ArticlePage : ContentData
    {
        public SingleImage MainImage { get; set; }
        public AdaptiveImage TopImage { get; set; }
    }
}
