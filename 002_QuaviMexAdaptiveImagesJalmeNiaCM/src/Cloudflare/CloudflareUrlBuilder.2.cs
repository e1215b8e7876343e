using System;
using System.Collections.Generic;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Delivery;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    public class CloudflareUrlBuilder : IAdaptiveImageUrlBuilder
    {
        private readonly CloudflareSettings _settings;
        /// <summary>
        /// Static and shared by all instances; it produces the source path that follows the
        /// options.
        /// </summary>
        private static readonly DefaultUrlBuilder _defaultUrlBuilder = new DefaultUrlBuilder();
        private static readonly ILogger _logger = LogManager.GetLogger();
        public CloudflareUrlBuilder(CloudflareSettings settings)
        {
            _settings = settings;
        }

        public virtual string GetImageUrl(ImageRenderSettings renderSettings)
        {
            // An image without an id gives an empty URL rather than an error, while a missing
            // provider throws.
            if (string.IsNullOrWhiteSpace(renderSettings.Image.Id))
            {
                return string.Empty;
            }

            if (renderSettings.Image.Provider == null || string.IsNullOrWhiteSpace(renderSettings.Image.Provider))
            {
                throw new ArgumentException("No image provider specified");
            }

            var cloudflareParameters = new List<string>
            {
                "f=auto"
            };

            // If image is thumbnail and no quality is set we reduce quality
            if (renderSettings.Thumbnail && renderSettings.Quality == null)
            {
                renderSettings.Quality = 85;
            }

            if (renderSettings.Quality != null)
            {
                var quality = renderSettings.Quality.GetValueOrDefault();
                // Values outside 0 to 100 are left out of the URL.
                if (quality >= 0 && quality <= 100)
                {
                    cloudflareParameters.Add($"q={quality}");
                }
            }

            var cloudflareImageSettings = CloudflareOriginalImageSettings.Create(renderSettings, _settings);

            var cropSettingsApplied = false;

            if (renderSettings.Cropped)
            {
                if (renderSettings.Cropping.HasExplicitCoordinates())
                {
                    // The order is top;right;bottom;left, each a pixel distance from that edge of
                    // the capped source.
                    cloudflareParameters.Add($"trim={cloudflareImageSettings.TrimTop};{cloudflareImageSettings.TrimRight};{cloudflareImageSettings.TrimBottom};{cloudflareImageSettings.TrimLeft}");
                }
                else
                {
                    // Marks that w is already set, so the resize step below adds no second w.
                    cropSettingsApplied = true;
                    cloudflareParameters.Add("fit=cover");
                    cloudflareParameters.Add($"w={cloudflareImageSettings.CropWidth}");
                    cloudflareParameters.Add($"h={cloudflareImageSettings.CropHeight}");
                    cloudflareParameters.Add("g=auto");
                }
            }

            if (renderSettings.Resized && !cropSettingsApplied)
            {
                // Only the width is sent, capped at MaxDimension.
                cloudflareParameters.Add($"w={Math.Min(renderSettings.Dimensions.Width, _settings.MaxDimension)}");
            }

            var originalRenderSettings = new ImageRenderSettings(renderSettings.Image, null);

            if (renderSettings.Resized || (renderSettings.Cropped &&
                                           !renderSettings.Cropping.HasExplicitCoordinates()) ||
                originalRenderSettings.Resized)
            {
                // Sharpen is 1 for thumbnails and 0 otherwise.
                cloudflareParameters.Add($"sharpen={(renderSettings.Thumbnail ? 1 : 0)}");
            }

            // ResetCropping yields a new image object, so the filename changes below touch this
            // copy only.
            originalRenderSettings = originalRenderSettings.ResetCropping();

            if (cloudflareImageSettings.Scaled)
            {
                // Asks the default builder for an original already shrunk to the capped size, so
                // the source stays within MaxArea and MaxDimension.
                originalRenderSettings.ResizeToWidth(cloudflareImageSettings.Width);
                originalRenderSettings.ResizeToHeight(cloudflareImageSettings.Height);
            }
            if (originalRenderSettings.Image.Filename == null)
            {
                originalRenderSettings = SetFileName(originalRenderSettings);
            }
            // A filename the lookup could not find becomes an empty string here.
            originalRenderSettings.Image.Filename = originalRenderSettings.Image.Filename.RemoveIllegalURLCharacters();
            var url = _defaultUrlBuilder.GetImageUrl(originalRenderSettings);
            // Matches a source URL whose path stops at the image id right before the query;
            // string.Replace then puts the caller's image filename in front of every '?'.
            if (url.IndexOf(renderSettings.Image.Id+ "/?") > -1)
            {
                if (renderSettings.Image.Filename == null)
                {
                    _logger.Information($"Image {renderSettings.Image.Id} missing filename in Render URL");
                }
                else
                {
                    url = url.Replace("?", renderSettings.Image.Filename + "?");
                }
            }
            if (!string.IsNullOrWhiteSpace(_settings.ImagesHostname))
            {
                url = $"/https://{_settings.ImagesHostname}" + url;
            }
            return (!string.IsNullOrWhiteSpace(_settings.SiteHostname) ? $"https://{_settings.SiteHostname}" : "") + "/cdn-cgi/image/" + string.Join(",", cloudflareParameters) + url;
        }

        private ImageRenderSettings SetFileName(ImageRenderSettings cloudflareOriginalRenderSettings)
        {
            // The file name stays null when the metadata lookup returns no data or no file.
            var mediebankService = ServiceLocator.Current.GetInstance<IMediebankService>();
            var image = mediebankService.GetMetaData(cloudflareOriginalRenderSettings.Image.Id);
            cloudflareOriginalRenderSettings.Image.Filename = image?.Data?.File?.OriginalFilename;

            _logger.Information($"Fetching filename from API for image {cloudflareOriginalRenderSettings.Image.Id}");

            return cloudflareOriginalRenderSettings;
        }
    }
}
