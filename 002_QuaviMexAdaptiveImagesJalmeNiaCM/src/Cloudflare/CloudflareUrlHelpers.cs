/*
 * Converts a crop's left and top pixel offsets into fractions of the image size, as
 * invariant-culture strings.
 */
using System.Globalization;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare;

internal static class CloudflareUrlHelpers
{
    const string DECIMAL_FORMAT = "0.0############################";

    public static (string Left, string Top) GetRelativeCropPoints(this ImageRenderSettings renderSettings)
    {
        // Missing offsets count as 0, and the format keeps at least one decimal, so Left 400 on a
        // 4000-wide image gives "0.1" and 0 gives "0.0".
        var left = ((decimal)(renderSettings.Cropping.Left ?? 0) / renderSettings.Image.Width).ToNormalizedDoubleString();
        var top = ((decimal)(renderSettings.Cropping.Top ?? 0) / renderSettings.Image.Height).ToNormalizedDoubleString();

        return (left, top);
    }

    static string ToNormalizedDoubleString(this decimal value) => value.ToString(DECIMAL_FORMAT, CultureInfo.InvariantCulture);
}
