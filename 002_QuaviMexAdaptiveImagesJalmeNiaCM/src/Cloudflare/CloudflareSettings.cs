/*
 * Holds the CDN hostnames and the size limits that cap the original image fetched through the CDN;
 * MaxDimension is in pixels per side.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare;

public class CloudflareSettings
{
    public string SiteHostname { get; set; }
    public string ImagesHostname { get; set; }

    public int MaxDimension { get; set; } = 12000;

    /// <summary>
    /// Measured in millions of pixels.
    /// </summary>
    public int MaxArea { get; set; } = 100;

    public int MaxFilesize { get; set; } = 10;

}
