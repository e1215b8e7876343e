/*
 * Helpers for the Cloudflare builder: one tells explicit crop rectangles from ratio-only crops,
 * the other copies render settings without their crop.
 */
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    public static class Extensions
    {
        public static bool HasExplicitCoordinates(this CropSettings cropSettings)
        {
            // All four edges must be set; a crop missing any edge counts as a ratio crop.
            return cropSettings.Left != null &&
                   cropSettings.Right != null &&
                   cropSettings.Top != null &&
                   cropSettings.Bottom != null;
        }

        public static ImageRenderSettings ResetCropping(this ImageRenderSettings originalRenderSettings)
        {
            // A new SingleImage with six of the image's fields is built and the crop argument is
            // null, so the result shares no image object with the input.
            var renderSettings = new ImageRenderSettings(
                new SingleImage()
                {
                    Id = originalRenderSettings.Image.Id,
                    Provider = originalRenderSettings.Image.Provider,
                    Width = originalRenderSettings.Image.Width,
                    Height = originalRenderSettings.Image.Height,
                    AlternateText = originalRenderSettings.Image.AlternateText,
                    Filename = originalRenderSettings.Image.Filename
                }, null);

            if (originalRenderSettings.Resized)
            {
                // Only the resize width carries over; a resize height is not copied.
                renderSettings.ResizeToWidth(originalRenderSettings.Dimensions.Width);
            }

            return renderSettings;
        }
    }
}
