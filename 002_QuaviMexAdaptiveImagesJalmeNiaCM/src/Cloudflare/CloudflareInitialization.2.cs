/*
 * During container configuration, reads appSettings and, when EnableCloudflare parses as true,
 * builds CloudflareSettings with the optional image and site hostnames and registers a
 * CloudflareUrlBuilder as the single IAdaptiveImageUrlBuilder. The module dependency makes this
 * run after AddonInitializationModule, so this registration is made after the add-on's own.
 * Initialize and Uninitialize do nothing.
 */
using System;
using System.Configuration;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Initialization;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    [InitializableModule]
    [ModuleDependency(typeof(AddonInitializationModule))]
    public class CloudflareInitialization : IConfigurableModule
    {
        public void ConfigureContainer(ServiceConfigurationContext context)
        {
            // A missing, unparseable or false value registers nothing here, so image URLs come
            // from whatever builder is otherwise registered.
            if (Boolean.TryParse(ConfigurationManager.AppSettings["EnableCloudflare"], out var enable))
            {
                if (enable)
                {
                    var cloudflareSettings = new CloudflareSettings();
                    var imagesHostname = ConfigurationManager.AppSettings["CloudflareImagesHostname"];
                    // Blank values are skipped, leaving the hostname null so the URL builder
                    // leaves that part out.
                    if (imagesHostname != null && !string.IsNullOrWhiteSpace(imagesHostname))
                    {
                        cloudflareSettings.ImagesHostname = imagesHostname;
                    }

                    var siteHostname = ConfigurationManager.AppSettings["CloudflareSiteHostname"];
                    if (siteHostname != null && !string.IsNullOrWhiteSpace(siteHostname))
                    {
                        cloudflareSettings.SiteHostname = siteHostname;
                    }

                    // One builder instance, holding these settings, serves every request.
                    context.Services.AddSingleton<IAdaptiveImageUrlBuilder>(new CloudflareUrlBuilder(cloudflareSettings));
                }
            }
        }

        public void Initialize(InitializationEngine context)
        {
        }

        public void Uninitialize(InitializationEngine context)
        {
        }
    }
}
