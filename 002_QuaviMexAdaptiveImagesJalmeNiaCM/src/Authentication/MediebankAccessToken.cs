/*
 * Holds an access token string and the absolute local expiry time that CredentialsService computes
 * for it.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    using System;

    public class MediebankAccessToken
    {
        public string AccessToken {
            get;
            set;
        }

        public DateTime TokenExpiryTime {
            get;
            set;
        }
    }
}
