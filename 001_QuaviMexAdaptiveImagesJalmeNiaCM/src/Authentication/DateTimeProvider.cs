/*
 * Supplies local time, matching the local time used to compute token expiry, so validity checks
 * compare the same kind of clock.
 */
using System;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
    }
}
