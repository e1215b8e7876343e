using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// The facets of an archive, such as its categories and albums, each with its values.
    /// </summary>
    public class SuccessFacets
    {
        [JsonProperty("data")]
        public List<Facet> Data { get; set; }
    }

    /// <summary>
    /// One facet: Name is the query parameter it filters on, Label the text shown for it.
    /// </summary>
    public class Facet
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("values")]
        public List<FacetValue> Values { get; set; }
    }

    /// <summary>
    /// One value of a facet and the number of items that have it.
    /// </summary>
    public class FacetValue
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
