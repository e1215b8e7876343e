using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// One media item in an archive, with its texts, file facts, preview links and page link.
    /// </summary>
    public class Media
    {
        /// <summary>
        /// Id of the item inside its archive; it may itself contain hyphens.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("archive")]
        public string Archive { get; set; }

        [JsonProperty("headline")]
        public string Headline { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("altTextAccessibility")]
        public string AltTextAccessibility { get; set; }

        [JsonProperty("creator")]
        public string Creator { get; set; }

        [JsonProperty("creditLine")]
        public string CreditLine { get; set; }

        [JsonProperty("instructions")]
        public string Instructions { get; set; }

        [JsonProperty("usageTerms")]
        public string UsageTerms { get; set; }

        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        [JsonProperty("file")]
        public MediaFile File { get; set; }

        [JsonProperty("previews")]
        public MediaPreviews Previews { get; set; }

        [JsonProperty("links")]
        public MediaLinks Links { get; set; }
    }
}
