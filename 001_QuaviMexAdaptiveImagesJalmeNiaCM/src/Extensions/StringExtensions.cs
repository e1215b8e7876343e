/*
 * Turns a URL into an HTML anchor that opens in a new tab, and strips characters unwanted in URL
 * segments.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Formates a string to a html anchor tag 
        /// </summary>
        /// <param name="url">the url string to be added to the anchor tag</param>
        /// <param name="title">the title of the link - if left empty the url string will be used as title</param>
        public static String AsHtmlUrl(this string url, string title = null)
        {
            // A blank URL gives an empty string, so callers can append the result without checking
            // it first.
            if (String.IsNullOrWhiteSpace(url))
            {
                return String.Empty;
            };

            // An absolute URL of another scheme than http or https gives no link.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                return String.Empty;
            }

            if (String.IsNullOrWhiteSpace(title))
            {
                title = url;
            }

            // Both URL and title are HTML-encoded before insertion, and every returned link ends
            // with a \n.
            String linkFormat = "<a href=\"{0}\" target=\"_blank\" rel=\"noopener noreferrer\" style=\"color: blue; text-decoration: underline;\">{1}</a>\n";
            return String.Format(linkFormat, WebUtility.HtmlEncode(url), WebUtility.HtmlEncode(title));
        }
        /// <param name="input">string to be sanitized</param>
        public static string RemoveIllegalURLCharacters(this string input)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                return String.Empty;
            }
            // Removes every run of the listed punctuation, backslashes and whitespace, so "a b/c?"
            // becomes "abc"; hyphens and dots are kept.
            var sanitized = Regex.Replace(input, @"[!""\#$%&/()=\?+\s\\]+", "");
            return sanitized;
        }
    }
}
