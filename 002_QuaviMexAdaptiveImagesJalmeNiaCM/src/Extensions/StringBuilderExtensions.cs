/*
 * Appends labelled lines only for non-blank values, and strips the trailing line break from the
 * built text.
 */
using System;
using System.Text;
using EPiServer.Shell.Web;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;

internal static class StringBuilderExtensions
{
    internal static void AppendLineIfNotNullOrWhitespace(this StringBuilder sb, string prefix, string value)
    {
        if (!String.IsNullOrWhiteSpace(value))
        {
            // The value always follows a space, so ("Foto", "A / B") gives "<b>Foto:</b> A / B"
            // and a null prefix gives " A / B".
            sb.AppendLine(((String.IsNullOrWhiteSpace(prefix) ? "" : "<b>" + prefix + ":</b>")) + " " + value);
        }
    }

    internal static string ToStringWithoutTrailingNewLine(this StringBuilder sb) => sb.ToString().TrimEnd(Environment.NewLine);
}
