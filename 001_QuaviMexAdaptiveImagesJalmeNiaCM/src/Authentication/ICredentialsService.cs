/*
 * Declares how an access token is obtained for a given domain name.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public interface ICredentialsService
    {
        MediebankAccessToken GetAccessToken(string domainName);
    }
}
