/*
 * Helpers for the Media text builders: append a labelled line only when there is a value, and drop
 * the final line break.
 */
using System;
using System.Text;
using EPiServer.Shell.Web;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions
{
    internal static class StringBuilderExtensions
    {
        internal static void AppendLineIfNotNullOrWhitespace(this StringBuilder sb, string prefix, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // A label gives "<b>Foto:</b> value"; an empty label still leaves a leading space.
                sb.AppendLine((string.IsNullOrWhiteSpace(prefix) ? "" : "<b>" + prefix + ":</b>" )  + " " + value);
            }
        }

        internal static string ToStringWithoutTrailingNewLine(this StringBuilder sb)
        {
            // TrimEnd is given the whole Environment.NewLine string, the same separator AppendLine
            // writes after every entry.
            return sb.ToString().TrimEnd(Environment.NewLine);
        }
    }
}
