/*
 * Hands out a bearer token for the current site. It reuses a cached token until its expiry time;
 * otherwise it requests a new one from CredentialsService and caches it. Tokens are looked up by
 * site authority, so each site signs in with its own credentials.
 */
using System;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Http;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class AccessTokenManager : IAccessTokenManager
    {
        private readonly IAccessTokenCache _accessTokensCache;
        private readonly ISiteIdentifier _siteIdentifier;
        private readonly ICredentialsService _credentialsService;
        private readonly IDateTimeProvider _dateTimeProvider;
        public AccessTokenManager(ICredentialsService credentialsService, IDateTimeProvider dateTimeProvider, ISiteIdentifier siteIdentifier, IAccessTokenCache accessTokenCache)
        {
            _credentialsService = credentialsService;
            _siteIdentifier = siteIdentifier;
            _dateTimeProvider = dateTimeProvider;
            _accessTokensCache = accessTokenCache;
        }

        /// <summary>
        /// A token counts as valid only if it is cached and its expiry lies strictly after the
        /// current time from IDateTimeProvider.
        /// </summary>
        public bool IsAccessTokenValid(String domain)
        {
            MediebankAccessToken token = null;
            if(_accessTokensCache.Has(domain))
            {
                token = _accessTokensCache.Get(domain);
            }
            if (token != null && token.ExpiresIn > _dateTimeProvider.GetCurrentTime())
            {
                return true;
            }
            return false;
        }

        public string GetAccessToken()
        {
            string domain = _siteIdentifier.GetSiteIdentifier();
            // A missing or expired token is replaced before use; the cache is read again only on
            // the valid path.
            if (!IsAccessTokenValid(domain))
            {
                var nyToken = _credentialsService.GetAccessToken(domain);
                _accessTokensCache.Set(nyToken);
                return nyToken.AccessToken;
            }
            return _accessTokensCache.Get(domain).AccessToken;
        }
    }
}
