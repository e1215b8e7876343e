/*
 * Contract for storing an access token, checking its validity and reading its string.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public interface IAccessTokenManager
    {
        void SetAccessToken(MediebankAccessToken accessToken);

        bool IsAccessTokenValid();

        string GetAccessToken();
    }
}
