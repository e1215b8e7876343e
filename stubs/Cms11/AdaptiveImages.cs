// Stand-in for the CMS 11 Adaptive Images add-on (TedGustaf.Episerver.AdaptiveImages): image
// models, render settings, the URL builder contract and the add-on's own builder, the provider
// flags, and the add-on's modules that register its builder. The provider contract, options,
// assets and the provider factory are in ../Cms12/AdaptiveImages.Shared.cs. Not the real product.
using System;
using System.Collections.Generic;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Delivery;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace TedGustaf.Episerver.AdaptiveImages.Models
{
    /// <summary>One picked image: provider, id and the original's size.</summary>
    public class SingleImage
    {
        public string Id { get; set; }
        public string Provider { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string AlternateText { get; set; }
        public string Filename { get; set; }

        public bool IsSet() => !string.IsNullOrWhiteSpace(Id);
    }

    /// <summary>One image picked for three screen sizes.</summary>
    public class AdaptiveImage
    {
        public SingleImage Small { get; set; }
        public SingleImage Medium { get; set; }
        public SingleImage Large { get; set; }
    }
}

namespace TedGustaf.Episerver.AdaptiveImages.Rendering
{
    /// <summary>A crop: four pixel edges of the original, or only a size that gives the aspect ratio.</summary>
    public class CropSettings
    {
        public int? Left { get; set; }
        public int? Top { get; set; }
        public int? Right { get; set; }
        public int? Bottom { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class RenderDimensions(int width, int height)
    {
        public int Width { get; set; } = width;
        public int Height { get; set; } = height;
    }

    /// <summary>How one image is to be rendered: its crop, its size in pixels, thumbnail and quality.</summary>
    public class ImageRenderSettings(SingleImage image, CropSettings cropping = null)
    {
        public SingleImage Image { get; } = image;
        public CropSettings Cropping { get; } = cropping;
        public bool Cropped => Cropping != null;
        /// <summary>The rendered size; the crop's size, else the original's, until resized.</summary>
        public RenderDimensions Dimensions { get; } = new RenderDimensions(cropping?.Width ?? image.Width, cropping?.Height ?? image.Height);
        public bool Resized { get; private set; }
        public bool Thumbnail { get; set; }
        public int? Quality { get; set; }

        /// <summary>Sets the width and keeps the aspect ratio.</summary>
        public ImageRenderSettings ResizeToWidth(int width)
        {
            Dimensions.Height = (int)Math.Round((double)width * Dimensions.Height / Dimensions.Width);
            Dimensions.Width = width;
            Resized = true;
            return this;
        }

        /// <summary>Sets the height and keeps the aspect ratio.</summary>
        public ImageRenderSettings ResizeToHeight(int height)
        {
            Dimensions.Width = (int)Math.Round((double)height * Dimensions.Width / Dimensions.Height);
            Dimensions.Height = height;
            Resized = true;
            return this;
        }
    }
}

namespace TedGustaf.Episerver.AdaptiveImages.Core
{
    public interface IAdaptiveImageUrlBuilder
    {
        string GetImageUrl(ImageRenderSettings renderSettings);
    }
}

namespace TedGustaf.Episerver.AdaptiveImages.Delivery
{
    /// <summary>The add-on's own builder: a site path that names the image and the rendering in its query.</summary>
    public class DefaultUrlBuilder : IAdaptiveImageUrlBuilder
    {
        public virtual string GetImageUrl(ImageRenderSettings renderSettings)
        {
            var query = new List<string>();
            var crop = renderSettings.Cropping;
            if (crop != null)
                query.Add(crop.Left != null ? $"crop={crop.Left},{crop.Top},{crop.Right},{crop.Bottom}" : $"crop={crop.Width}x{crop.Height}");
            if (renderSettings.Resized)
                query.Add($"width={renderSettings.Dimensions.Width}&height={renderSettings.Dimensions.Height}");
            if (renderSettings.Quality != null)
                query.Add($"quality={renderSettings.Quality}");
            var image = renderSettings.Image;
            return $"/adaptive-images/{Uri.EscapeDataString(image.Provider)}/{Uri.EscapeDataString(image.Id)}/{image.Filename}?{string.Join("&", query)}";
        }
    }
}

namespace TedGustaf.Episerver.AdaptiveImages.Providers
{
    [Flags]
    public enum ImageProviderOptionCapability { None = 0, List = 1, Search = 2 }

    [Flags]
    public enum ImageProviderMetaDataProperty { None = 0, Description = 1, Filename = 2, Filesize = 4, Copyright = 8, Thumbnail = 16 }
}

namespace TedGustaf.Episerver.AdaptiveImages.Filters
{
    /// <summary>Holds the namespace that the provider imports; 002 calls nothing in it.</summary>
    public static class FiltersNamespace { }
}

namespace TedGustaf.Episerver.AdaptiveImages.Initialization
{
    /// <summary>The add-on's module that registers its own URL builder.</summary>
    [InitializableModule]
    public class DependenciesInitialization : IConfigurableModule
    {
        public void ConfigureContainer(ServiceConfigurationContext context) => context.Services.AddSingleton<IAdaptiveImageUrlBuilder, DefaultUrlBuilder>();
        public void Initialize(InitializationEngine context) { }
        public void Uninitialize(InitializationEngine context) { }
    }

    /// <summary>The add-on's module that runs once its services are registered.</summary>
    [ModuleDependency(typeof(DependenciesInitialization))]
    public class AddonInitializationModule : IInitializableModule
    {
        public void Initialize(InitializationEngine context) { }
        public void Uninitialize(InitializationEngine context) { }
    }
}
