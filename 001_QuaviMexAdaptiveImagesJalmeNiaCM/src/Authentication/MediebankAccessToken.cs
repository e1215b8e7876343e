/*
 * Holds a token, its absolute expiry time rather than a duration, and the site domain it was
 * issued for.
 */
using System;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class MediebankAccessToken
    {
        public string AccessToken { get; set; }
        public DateTime ExpiresIn { get; set; }
        public string Domain { get; set; }
    }
}
