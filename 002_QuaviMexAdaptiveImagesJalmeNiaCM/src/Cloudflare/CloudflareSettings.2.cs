/*
 * Limits and hostnames for Cloudflare URLs; MaxArea is in megapixels, MaxDimension in pixels per
 * side.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    public class CloudflareSettings
    {
        public string SiteHostname { get; set; }
        public string ImagesHostname { get; set; }
        public int MaxDimension { get; set; } = 12000;
        public int MaxArea { get; set; } = 100;
        public int MaxFilesize { get; set; } = 10;
    }
}
