/*
 * Contract for obtaining a new MediebankAccessToken, implemented by CredentialsService.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public interface ICredentialsService
    {
        MediebankAccessToken GetAccessToken();
    }
}
