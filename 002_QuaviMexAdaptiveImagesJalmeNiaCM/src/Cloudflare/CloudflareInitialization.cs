/*
 * Registers a CloudflareUrlBuilder as the IAdaptiveImageUrlBuilder when mediebank.EnableCloudflare
 * parses as true, after the add-on's initialization module has run. Its settings take the image
 * and site hostnames from app settings and keep the defaults for all size limits.
 */
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;
using System;
using System.Configuration;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Initialization;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare;

[ModuleDependency(typeof(AddonInitializationModule))]
[InitializableModule]
public class CloudflareInitialization : IConfigurableModule, IInitializableModule
{
    public void ConfigureContainer(ServiceConfigurationContext context)
    {
        if (Boolean.TryParse(ConfigurationManager.AppSettings["mediebank.EnableCloudflare"], out var enableCloudflare) &&
            enableCloudflare)
        {
            var settings = new CloudflareSettings();
                
            var imagesHostname = ConfigurationManager.AppSettings["mediebank.CloudflareImagesHostname"];
            // A blank images hostname leaves the property null, and the builder then adds no
            // origin prefix to the image path.
            if (imagesHostname != null && !string.IsNullOrWhiteSpace(imagesHostname))
            {
                settings.ImagesHostname = imagesHostname;
            }

            var siteHostname = ConfigurationManager.AppSettings["mediebank.CloudflareSiteHostname"];
            // A blank site hostname leaves the property null, and the builder then returns a
            // relative /cdn-cgi/image address.
            if (siteHostname != null && !string.IsNullOrWhiteSpace(siteHostname))
            {
                settings.SiteHostname = siteHostname;
            }
            
            context.Services.AddSingleton<IAdaptiveImageUrlBuilder>(new CloudflareUrlBuilder(settings));
        }
    }

    public void Initialize(InitializationEngine context) { }

    public void Uninitialize(InitializationEngine context) { }
}
