using System;
using System.Collections.Generic;
using AdaptiveImages.Providers;
using EPiServer.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Initialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Tests
{
    /// <summary>
    /// Does the CMS host's part: a MediebankConfiguration section pointing at the stand-in server
    /// that test.sh starts, the current site, and AddMediebank.
    /// </summary>
    public class Host
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("MEDIEBANK_URL") ?? "http://127.0.0.1:5080/";

        public IServiceProvider Services { get; }
        public IImageProvider Provider => ImageProviderFactory.Instance.Resolve("RALROVAN");
        public Clock Clock { get; } = new Clock();

        public Host(Dictionary<string, string> settings = null, string site = "localhost:8080")
        {
            var values = new Dictionary<string, string>
            {
                ["MediebankConfiguration:Enabled"] = "true",
                ["MediebankConfiguration:ClientId"] = "example-client",
                ["MediebankConfiguration:ClientSecret"] = "example-secret",
                ["MediebankConfiguration:BaseAddress"] = Url,
                ["MediebankConfiguration:AuthorizationUrl"] = Url,
            };
            foreach (var setting in settings ?? new Dictionary<string, string>()) values[setting.Key] = setting.Value;
            ImageProviderFactory.Instance.Remove("RALROVAN");
            SiteDefinition.Current.SiteUrl = new Uri("http://" + site + "/");
            var services = new ServiceCollection().AddMediebank(new ConfigurationBuilder().AddInMemoryCollection(values).Build());
            services.AddSingleton<IDateTimeProvider>(Clock);
            Services = services.BuildServiceProvider();
        }
    }

    public class Clock : IDateTimeProvider
    {
        public DateTime Now { get; set; } = DateTime.Now;
        public DateTime GetCurrentTime() => Now;
    }
}
