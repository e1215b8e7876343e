/*
 * Returns the host and port of the current EPiServer site's URL, the key for per-site credentials
 * and tokens.
 */
using EPiServer;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
    public class SiteIdentifier:ISiteIdentifier
    {
        public string GetSiteIdentifier()
        {
          return EPiServer.Web.SiteDefinition.Current.SiteUrl.Authority;
        }
    }
}
