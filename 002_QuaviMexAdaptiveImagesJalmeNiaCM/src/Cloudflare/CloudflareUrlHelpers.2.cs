/*
 * Turns the crop's left and top into fractions of the image width and height, as invariant-culture
 * strings.
 */
using System.Globalization;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    internal static class CloudflareUrlHelpers
    {
        /// <summary>
        /// At least one decimal digit and no exponent: 0.25 stays "0.25", 0 becomes "0.0" and 1
        /// becomes "1.0".
        /// </summary>
        private const string DECIMAL_FORMAT = "0.0############################";

        public static (string x, string y) GetRelativeCropPoints(this ImageRenderSettings renderSettings)
        {
            var x = ((decimal)renderSettings.Cropping.Left.GetValueOrDefault() / renderSettings.Image.Width).ToNormalizedDoubleString();
            var y = ((decimal)renderSettings.Cropping.Top.GetValueOrDefault() / renderSettings.Image.Height).ToNormalizedDoubleString();

            return (x, y);
        }

        private static string ToNormalizedDoubleString(this decimal value) => value.ToString(DECIMAL_FORMAT, CultureInfo.InvariantCulture);
    }
}
