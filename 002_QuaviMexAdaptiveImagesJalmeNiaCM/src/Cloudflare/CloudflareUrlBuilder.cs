/*
 * Builds image addresses for the adaptive image add-on as /cdn-cgi/image/, followed by
 * comma-separated CDN options and then the origin path. GetImageUrl collects transform options
 * from the render settings and uses CloudflareOriginalImageSettings to size and crop the original.
 * It then lets the add-on's DefaultUrlBuilder produce the origin path for an uncropped, possibly
 * downsized copy of the image. Missing file names are fetched from the bank through
 * IMediebankService and cleaned before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Delivery;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare;

public class CloudflareUrlBuilder(CloudflareSettings settings) : IAdaptiveImageUrlBuilder
{
    private readonly CloudflareSettings _settings = settings;
    private static readonly DefaultUrlBuilder _defaultUrlBuilder = new();
    private static readonly ILogger _logger = LogManager.GetLogger();

    public virtual string GetImageUrl(ImageRenderSettings renderSettings)
    {
        // An image without an id yields an empty address rather than an error.
        if (string.IsNullOrWhiteSpace(renderSettings.Image.Id))
        {
            return string.Empty;
        }

        if (string.IsNullOrWhiteSpace(renderSettings.Image.Provider))
        {
            throw new ArgumentException("No image provider specified");
        }

        var options = new List<string> { "f=auto" };

        // Thumbnails without a quality default to 85, and this value is written back onto the
        // caller's settings. A quality outside 0 to 100 adds no q option.
        if (renderSettings.Thumbnail && renderSettings.Quality == null)
        {
            renderSettings.Quality = 85;
        }
        if (renderSettings.Quality is int quality && quality >= 0 && quality <= 100)
        {
            options.Add($"q={quality}");
        }

        var cloudflareImageSettings = CloudflareOriginalImageSettings.Create(renderSettings, this._settings);

        var cdnIsCropping = false;
        if (renderSettings.Cropped)
        {
            // Explicit coordinates become trim=top;right;bottom;left in pixels of the sized
            // original. An aspect-ratio crop lets the CDN cut a cover-fit box of CropWidth by
            // CropHeight with automatic gravity.
            if (renderSettings.Cropping.HasExplicitCoordinates())
            {
                options.Add($"trim={cloudflareImageSettings.TrimTop};{cloudflareImageSettings.TrimRight};{cloudflareImageSettings.TrimBottom};{cloudflareImageSettings.TrimLeft}");
            }
            else
            {
                cdnIsCropping = true;
                options.Add("fit=cover");
                options.Add($"w={cloudflareImageSettings.CropWidth}");
                options.Add($"h={cloudflareImageSettings.CropHeight}");
                options.Add(@"g=auto");
            }
        }

        // This step is skipped for a CDN crop so that the w option is not added twice.
        if (renderSettings.Resized && !cdnIsCropping)
        {
            options.Add($"w={Math.Min(renderSettings.Dimensions.Width, this._settings.MaxDimension)}");
        }

        var urlSettings = new ImageRenderSettings(renderSettings.Image);
        if (renderSettings.Resized || (renderSettings.Cropped && !renderSettings.Cropping.HasExplicitCoordinates()) || urlSettings.Resized)
        {
            // The sharpen value is 1 for thumbnails and 0 otherwise.
            options.Add($"sharpen={(renderSettings.Thumbnail ? 1 : 0)}");
        }

        // The origin path carries no crop, because cropping is done through the CDN options.
        urlSettings = urlSettings.ResetCropping();

        // When the limits shrank the original, the origin path asks for that smaller size.
        if (cloudflareImageSettings.Scaled)
        {
            urlSettings.ResizeToWidth(cloudflareImageSettings.Width);
            urlSettings.ResizeToHeight(cloudflareImageSettings.Height);
        }
        
        if (urlSettings.Image.Filename == null)
        {
            urlSettings = SetFileName(urlSettings);
        }
        urlSettings.Image.Filename = urlSettings.Image.Filename.RemoveIllegalURLCharacters();

        var imageUrl = _defaultUrlBuilder.GetImageUrl(urlSettings);

        // "<id>/?" means the origin path has no file name segment, so the render image's file name
        // is put in front of every "?" in the address.
        if (imageUrl.IndexOf(renderSettings.Image.Id + "/?") > -1)
        {
            if (renderSettings.Image.Filename == null)
            {
                _logger.Information("Image "+renderSettings.Image.Id+" missing filename in Render URL");
            }
            else
            {
                imageUrl = imageUrl.Replace("?", renderSettings.Image.Filename+"?");
            }
        }

        if (!string.IsNullOrWhiteSpace(this._settings.ImagesHostname))
        {
            // Points the CDN at an absolute origin on the images hostname.
            imageUrl = "/https://" + this._settings.ImagesHostname + imageUrl;
        }

        return (!string.IsNullOrWhiteSpace(this._settings.SiteHostname) ? "https://" + this._settings.SiteHostname : "") + "/cdn-cgi/image/" + string.Join(",", options) + imageUrl;
    }

    private ImageRenderSettings SetFileName(ImageRenderSettings cloudflareOriginalRenderSettings)
    {
        var mediebankService = ServiceLocator.Current.GetInstance<IMediebankService>();
        // The file name stays null when the bank returns no metadata. RemoveIllegalURLCharacters
        // then turns that null into an empty string.
        SuccessMedia result = mediebankService.GetMetaData(cloudflareOriginalRenderSettings.Image.Id);

        if (result is not null)
        {
            cloudflareOriginalRenderSettings.Image.Filename = result.Data.File.OriginalFilename;
        }
        else
        {
            _logger.Information("Image not found in API: "+cloudflareOriginalRenderSettings.Image.Id);
        }
        _logger.Information("Fetching filename from API for image " + cloudflareOriginalRenderSettings.Image.Id);

        return cloudflareOriginalRenderSettings;
    }
}
