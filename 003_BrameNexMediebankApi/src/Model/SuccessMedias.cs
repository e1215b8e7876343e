using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// One page of a media listing, with the paging facts of the whole hit list.
    /// </summary>
    public class SuccessMedias
    {
        [JsonProperty("data")]
        public List<Media> Data { get; set; }

        [JsonProperty("page")]
        public Page Page { get; set; }
    }

    /// <summary>
    /// Paging facts: Count is the number of hits in all pages, Limit and Offset those of this page.
    /// </summary>
    public class Page
    {
        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("offset")]
        public int Offset { get; set; }
    }
}
