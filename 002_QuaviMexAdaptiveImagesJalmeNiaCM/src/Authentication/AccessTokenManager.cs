/*
 * Caches one access token and hands out its string, fetching a new token from ICredentialsService
 * whenever none is held or the held one has expired by IDateTimeProvider's clock.
 */
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication.RENLATRA.Nettsider.Core.Helpers;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public class AccessTokenManager : IAccessTokenManager
    {
        public AccessTokenManager(ICredentialsService credentialsService, IDateTimeProvider dateTimeProvider)
        {
            this._credentialsService = credentialsService;
            this._dateTimeProvider = dateTimeProvider;
        }

        /// <summary>
        /// Null until the first fetch or SetAccessToken, and replaced whole on each refresh.
        /// </summary>
        private MediebankAccessToken _accessToken;

        private readonly ICredentialsService _credentialsService;

        private readonly IDateTimeProvider _dateTimeProvider;


        public void SetAccessToken(MediebankAccessToken accessToken)
        {
            _accessToken = accessToken;
        }

        public bool IsAccessTokenValid()
        {
            // Expiry is strict: a token whose expiry equals the current time counts as expired, so
            // the next GetAccessToken fetches a new one.
            if (_accessToken != null && _accessToken.TokenExpiryTime > _dateTimeProvider.GetCurrentTime())
            {
                return true;
            }
            return false;
        }

        public string GetAccessToken()
        {
            if (!IsAccessTokenValid())
            {
                _accessToken = _credentialsService.GetAccessToken();
            }

            return _accessToken.AccessToken;
        }
    }
}
