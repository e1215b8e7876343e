/*
 * Builds an HTML link that opens in a new tab, and removes characters that would break a URL path.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;

public static class StringExtensions
{
    public static string AsHtmlUrl(this string url, string title = null)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return string.Empty;
        }

        // An absolute URL of another scheme than http or https gives no link.
        if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
        {
            return string.Empty;
        }

        if (string.IsNullOrWhiteSpace(title))
        {
            title = url;
        }

        // The link text defaults to the URL itself, both are HTML-encoded, and a "\n" follows the
        // closing tag.
        return $@"<a href=""{WebUtility.HtmlEncode(url)}"" target=""_blank"" rel=""noopener noreferrer"" style=""color: blue; text-decoration: underline;"">{WebUtility.HtmlEncode(title)}</a>" + "\n";
    }

    public static string RemoveIllegalURLCharacters(this string input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            return string.Empty;
        }

        // Runs of the listed punctuation and any whitespace are dropped while dots and hyphens
        // stay, so "My photo (1).jpg" becomes "Myphoto1.jpg".
        return Regex.Replace(input, @"[!""\#$%&/()=\?+\s\\]+", "");
    }
}
