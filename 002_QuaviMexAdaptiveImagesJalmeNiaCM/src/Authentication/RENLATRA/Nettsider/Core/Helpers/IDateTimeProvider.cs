/*
 * Supplies the current time through an interface so callers can substitute another clock.
 */
using System;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Authentication.RENLATRA.Nettsider.Core.Helpers
{
    public interface IDateTimeProvider
    {
        DateTime GetCurrentTime();
    }
}
