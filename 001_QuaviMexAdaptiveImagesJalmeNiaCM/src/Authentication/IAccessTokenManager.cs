/*
 * Declares checking a domain's token validity and obtaining a token string.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public interface IAccessTokenManager
    {
        bool IsAccessTokenValid(string domain);
        string GetAccessToken();
    }
}
