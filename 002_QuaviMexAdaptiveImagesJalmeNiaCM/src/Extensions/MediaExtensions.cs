using BrameNex.Mediebank.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using static QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions.StringExtensions;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;

internal static class MediaExtensions
{
    internal static string CreateDescriptionText(this Media result)
    
    {
        var strBuilder = new StringBuilder();
        strBuilder.AppendLineIfNotNullOrWhitespace(null, WebUtility.HtmlEncode(result?.Description));
        strBuilder.AppendLineIfNotNullOrWhitespace("Alt-text", WebUtility.HtmlEncode(result?.AltTextAccessibility));
        var authorAndCredit = $"{result?.Creator} / {result?.CreditLine}";
        // When creator and credit line are both null, the interpolation yields " / ", which is
        // skipped; a single value such as "X / " is kept.
        if (authorAndCredit != " / ")
        {
            strBuilder.AppendLineIfNotNullOrWhitespace("Foto", WebUtility.HtmlEncode(authorAndCredit));
        }
        // A null keyword list joins to an empty string, which produces no line.
        var keywords = String.Join(", ", result?.Keywords ?? new List<string>());
        strBuilder.AppendLineIfNotNullOrWhitespace("Nøkkelord", WebUtility.HtmlEncode(keywords));
        
        // The link is not encoded again: AsHtmlUrl encodes its parts itself.
        var link = result?.Links?.PreviewPage?.AsHtmlUrl("(Åpne i bildebank)") ?? "";
        strBuilder.AppendLineIfNotNullOrWhitespace(null, link);

        return strBuilder.ToStringWithoutTrailingNewLine();
    }


    internal static string CreateFileNameWithUrlToImageBank(this Media result)
    {
        var strBuilder = new StringBuilder();
        var filename = WebUtility.HtmlEncode(result?.File.OriginalFilename); var link = result?.Links?.PreviewPage?.AsHtmlUrl("(Åpne i bildebank)");
        // If both the file name and the link are null, the text is a single space, which is
        // skipped, so the result is an empty string.
        var downloadUrl = filename + " " + link;
        strBuilder.AppendLineIfNotNullOrWhitespace(null, downloadUrl);
        return strBuilder.ToStringWithoutTrailingNewLine();
    }

    internal static string CreateMediaCopyrightText(this Media result)
    {
        var strBuilder = new StringBuilder();
        strBuilder.AppendLineIfNotNullOrWhitespace(null, WebUtility.HtmlEncode(result?.Instructions));
        strBuilder.AppendLineIfNotNullOrWhitespace("Bruksvilkår", WebUtility.HtmlEncode(result?.UsageTerms));
        
        return strBuilder.ToStringWithoutTrailingNewLine();
    }
}
