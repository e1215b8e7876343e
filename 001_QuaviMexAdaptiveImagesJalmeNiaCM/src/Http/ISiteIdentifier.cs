/*
 * Declares a way to obtain a site identifier as a string.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http
{
    public interface ISiteIdentifier
    {
        string GetSiteIdentifier();
    }
}
