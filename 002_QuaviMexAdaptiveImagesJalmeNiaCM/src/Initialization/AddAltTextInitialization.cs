/*
 * Fills in missing alt texts on images from the news-agency bank while content is being saved, but
 * only when the app setting mediebank.GetAlternateTextFromMediebank parses as true. Initialize
 * attaches the save handler. The handler reflects over the content type's properties and passes
 * every SingleImage, and each of the three sizes of an AdaptiveImage, to SetAlternateText. That
 * method fetches the image's metadata through the injected bank service and writes its
 * accessibility text into the content before it is stored. Uninitialize detaches the same handler.
 */
using System;
using System.Configuration;
using System.Reflection;
using EPiServer;
using EPiServer.Core;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using EPiServer.Web.Routing;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Providers;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization;

[ModuleDependency(typeof(EPiServer.Web.InitializationModule))]
public class AddAltTextInitialization : IInitializableModule
{
    private static readonly ILogger _log = LogManager.GetLogger(typeof(AddAltTextInitialization));
    /// <summary>
    /// Injected resolves the service from the container when Service is read, so the lookup happens
    /// only when an alt text is actually missing.
    /// </summary>
    private static readonly Injected<IMediebankService> _mediebankService;


    public void Initialize(InitializationEngine context)
    {
        // A missing or unparsable setting counts as false, so no handler is attached and saving is
        // unaffected.
        if (bool.TryParse(ConfigurationManager.AppSettings["mediebank.GetAlternateTextFromMediebank"], out var getAlternateTextFromMediebank) &&
            getAlternateTextFromMediebank)
        {
            context.Locate.ContentEvents().SavingContent += ContentEvents_SavingContent;
        }
    }

    private void ContentEvents_SavingContent(object sender, ContentEventArgs e)
    {
        try
        {
            // GetOriginalType gives the declared content class rather than a runtime proxy type,
            // so the reflected properties match the model.
            if (e.Content is IContent content)
            {
                var contentType = content.GetOriginalType();
                var properties = contentType.GetProperties();
                foreach (var property in properties)
                {
                    // Looks up the CMS property by the CLR property name, and the image read from
                    // it is the one that gets updated.
                    var prop = content.Property[property.Name];
                    if (typeof(SingleImage).IsAssignableFrom(property.PropertyType))
                    {
                        if (prop.Value is SingleImage singleImage)
                        {
                            SetAlternateText(e, property, singleImage);
                        }
                    }
                    else if (typeof(AdaptiveImage).IsAssignableFrom(property.PropertyType))
                    {
                        if (prop.Value is AdaptiveImage image)
                        {
                            // The size properties are resolved by name so that SetAlternateText
                            // can write each updated image back onto the AdaptiveImage held in the
                            // content property named prop.Name.
                            var adaptiveImageType = typeof(AdaptiveImage);
                            var smallProperty = adaptiveImageType.GetProperty("Small");
                            var mediumProperty = adaptiveImageType.GetProperty("Medium");
                            var largeProperty = adaptiveImageType.GetProperty("Large");

                            SetAlternateText(e, smallProperty, image.Small, prop.Name);
                            SetAlternateText(e, mediumProperty, image.Medium, prop.Name);
                            SetAlternateText(e, largeProperty, image.Large, prop.Name);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The catch wraps the whole loop. Any exception, such as a failed metadata call, is
            // logged as a warning and stops processing of the remaining properties, but it is not
            // rethrown to the save.
            _log.Warning("Exception handling alt text", ex);
        }
    }

    /// <summary>
    /// An empty adaptiveImagePropertyName marks a standalone SingleImage property, while a name
    /// marks one of the sizes inside that AdaptiveImage property.
    /// </summary>
    private void SetAlternateText(ContentEventArgs e, PropertyInfo property, SingleImage singleImage, string adaptiveImagePropertyName="")
    {
        if (singleImage is not null && singleImage.IsSet())
        {
            var providerService = ImageProviderFactory.Instance.Resolve(singleImage.Provider);
            // Images from other providers are left alone, since only this bank can supply the
            // text.
            if (providerService is not MediebankAdaptiveImagesProvider)
            {
                return;
            }

            // Existing text is never overwritten; only null or whitespace alt text is filled.
            if (String.IsNullOrWhiteSpace(singleImage.AlternateText))
            {
                var metadata = _mediebankService.Service.GetMetaData(singleImage.Id);
                var alternateText = metadata.Data.AltTextAccessibility;
                if (!String.IsNullOrWhiteSpace(alternateText))
                {
                    _log.Information($"Setting alternate text {alternateText} for image {singleImage.Id}");

                    if (!String.IsNullOrWhiteSpace(adaptiveImagePropertyName))
                    {
                        singleImage.AlternateText = alternateText;
                        // Sets the Small, Medium or Large property on the AdaptiveImage object
                        // currently stored in the content property.
                        property.SetValue(e.Content.Property[adaptiveImagePropertyName].Value, singleImage);
                    }
                    else
                    {
                        // For a standalone property, the text is set on the image read back from
                        // the content property by name.
                        SingleImage image = (SingleImage)e.Content.Property[property.Name].Value;
                        image.AlternateText = alternateText;
                    }
                }
            }
        }
    }

    public void Uninitialize(InitializationEngine context) => context.Locate.ContentEvents().SavingContent -= this.ContentEvents_SavingContent;

    public void Preload(string[] parameters) { }

    
}
