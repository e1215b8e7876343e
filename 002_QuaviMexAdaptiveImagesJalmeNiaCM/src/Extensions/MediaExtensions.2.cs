using System.Net;
using System.Text;
using BrameNex.Mediebank.Model;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions
{
    internal static class MediaExtensions
    {
        internal static string CreateDescriptionText(this Media result)
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.AppendLineIfNotNullOrWhitespace("", WebUtility.HtmlEncode(result?.Description));
            stringBuilder.AppendLineIfNotNullOrWhitespace("Alt-text", WebUtility.HtmlEncode(result?.AltTextAccessibility));
            // With null creator and credit the concatenation is exactly " / ", which the check
            // below treats as "no credit". A single missing half still prints, e.g. "Ola / " or "
            // / RALROVAN".
            var photo = result?.Creator + " / " + result?.CreditLine;
            if (photo != " / ")
            {
                stringBuilder.AppendLineIfNotNullOrWhitespace("Foto", WebUtility.HtmlEncode(photo));
            }

            // Null keywords join to an empty string, which adds no line.
            stringBuilder.AppendLineIfNotNullOrWhitespace("Nøkkelord", WebUtility.HtmlEncode(string.Join(", ", result?.Keywords ?? new System.Collections.Generic.List<string>())));
            // Only http, https or non-absolute preview URLs make a link; any other scheme gives
            // nothing.
            stringBuilder.AppendLineIfNotNullOrWhitespace("", result?.Links?.PreviewPage?.AsHtmlUrl("(Åpne i bildebank)"));

            return stringBuilder.ToStringWithoutTrailingNewLine();
        }

        internal static string CreateFileNameWithUrlToImageBank(this Media result)
        {
            var stringBuilder = new StringBuilder();

            // With neither filename nor link the text is a single space, which is skipped as
            // whitespace.
            var description = WebUtility.HtmlEncode(result?.File.OriginalFilename) + " " + result?.Links?.PreviewPage?.AsHtmlUrl("(Åpne i bildebank)");
            stringBuilder.AppendLineIfNotNullOrWhitespace("", description);

            return stringBuilder.ToStringWithoutTrailingNewLine();
        }

        internal static string CreateMediaCopyrightText(this Media result)
        {
            var stringBuilder = new StringBuilder();

            // Instructions get no label; usage terms are labelled Bruksvilkår.
            stringBuilder.AppendLineIfNotNullOrWhitespace("", WebUtility.HtmlEncode(result?.Instructions));
            stringBuilder.AppendLineIfNotNullOrWhitespace("Bruksvilkår", WebUtility.HtmlEncode(result?.UsageTerms));

            return stringBuilder.ToStringWithoutTrailingNewLine();
        }
    }
}
