/*
 * Declares a store of access tokens that are looked up by domain, with a presence check alongside
 * retrieval.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public interface IAccessTokenCache
    {
        void Set(MediebankAccessToken newToken);
        bool Has(string domain);
        MediebankAccessToken Get(string domain);
    }
}
