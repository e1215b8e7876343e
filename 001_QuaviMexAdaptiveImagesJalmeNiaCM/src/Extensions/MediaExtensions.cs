/*
 * Formats archive media fields into short HTML snippets for editors, one labelled line per
 * non-blank field. Text fields are HTML-encoded before insertion, while preview links arrive
 * already encoded from AsHtmlUrl.
 */
using BrameNex.Mediebank.Model;
using EPiServer.Editor;
using EPiServer.Shell.Web;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12.Extensions
{
    internal static class MediaExtensions
    {
        internal static String CreateDescriptionText(this Media result)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLineIfNotNullOrWhitespace("", WebUtility.HtmlEncode(result?.Description));
            sb.AppendLineIfNotNullOrWhitespace("Alt-text", WebUtility.HtmlEncode(result?.AltTextAccessibility));

            // With both parts null the text is exactly " / " and is skipped; with only one, such
            // as creator A, "A / " is still shown.
            var photo = result?.Creator + " / " + result?.CreditLine;

            if (photo != " / ")
            {
                sb.AppendLineIfNotNullOrWhitespace("Photo", WebUtility.HtmlEncode(photo));
            }

            // A null keyword list becomes an empty string, which the append then skips.
            var keywords = String.Join(", ", result?.Keywords ?? new List<String>());
            sb.AppendLineIfNotNullOrWhitespace("Keywords", WebUtility.HtmlEncode(keywords));

            // The link is not encoded again, because AsHtmlUrl has already encoded its parts; a
            // missing preview page adds nothing.
            var url = result?.Links?.PreviewPage?.AsHtmlUrl("(Open in RALROVAN Media bank)") ?? "";
            sb.AppendLineIfNotNullOrWhitespace("", url);
            return sb.ToStringWithoutTrailingNewLine();
        }
        internal static String CreateFileNameWithUrlToImageBank(this Media result)
        {
            StringBuilder sb = new StringBuilder();
            // If both name and link are absent, only a space remains, which is blank, so the
            // result is empty.
            var fileNameWithUrl = WebUtility.HtmlEncode(result?.File.OriginalFilename) +" " + result?.Links?.PreviewPage?.AsHtmlUrl("(Open in RALROVAN Media bank)");
            sb.AppendLineIfNotNullOrWhitespace("",fileNameWithUrl);
            return sb.ToStringWithoutTrailingNewLine();
        }

        internal static String CreateMediaCopyrightText(this Media result)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLineIfNotNullOrWhitespace("", WebUtility.HtmlEncode(result?.Instructions));
            sb.AppendLineIfNotNullOrWhitespace("Terms of use", WebUtility.HtmlEncode(result?.UsageTerms));
            return sb.ToStringWithoutTrailingNewLine();
        }
    }
}
