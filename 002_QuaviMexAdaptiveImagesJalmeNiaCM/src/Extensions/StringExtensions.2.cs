/*
 * String helpers for building HTML links and for stripping characters from filenames placed in
 * image URLs.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions
{
    public static class StringExtensions
    {
        public static string AsHtmlUrl(this string url, string title = null)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            // Absolute URLs with other schemes, such as javascript: or mailto:, give no link;
            // strings that are not absolute URLs pass through.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) &&
                uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(title))
            {
                title = url;
            }

            return "<a href=\"" + WebUtility.HtmlEncode(url) + "\" target=\"_blank\" rel=\"noopener noreferrer\" style=\"color: blue; text-decoration: underline;\">" + WebUtility.HtmlEncode(title) + "</a>\n";
        }

        public static string RemoveIllegalURLCharacters(this string input)
        {
            if(string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }
            // Runs of the listed characters and all whitespace are removed, so "My photo (1).jpg"
            // becomes "Myphoto1.jpg".
            return Regex.Replace(input, "[!\"\\#$%&/()=\\?+\\s\\\\]+", "");
        }
    }
}
