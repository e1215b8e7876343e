/*
 * Gives the local current time, DateTime.Now, through IDateTimeProvider; AccessTokenManager checks
 * token expiry against this clock.
 */
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication.RENLATRA.Nettsider.Core.Helpers;
using System;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
    }
}
