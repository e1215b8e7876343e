/*
 * Builds labelled HTML lines and strips the final line break from the result.
 */
using EPiServer.Shell.Web;
using System;
using System.Text;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Extensions
{
    internal static class StringBuilderExtensions
    {
        internal static void AppendLineIfNotNullOrWhitespace(this StringBuilder sb, String prefix, String value)
        {
            if (!String.IsNullOrWhiteSpace(value))
            {
                // A label gives "<b>Photo:</b> value"; a blank label still leaves one leading
                // space before the value.
                sb.AppendLine($"{(String.IsNullOrWhiteSpace(prefix) ? "" : "<b>" + prefix + ":</b>")} {value}");
            }
        }

        internal static String ToStringWithoutTrailingNewLine(this StringBuilder sb)
        {
            // Strips Environment.NewLine from the end, so the text does not finish with a line
            // break.
            return sb.ToString().TrimEnd(System.Environment.NewLine);
        }
    }
}
