/*
 * Declares a source of the current time as a replaceable dependency.
 */
using System;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication
{
    public interface IDateTimeProvider
    {
        DateTime GetCurrentTime();
    }
}
