using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// Texts sent with an upload, as one JSON form field.
    /// </summary>
    public class EditMedia
    {
        [JsonProperty("headline")]
        public string Headline { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("altTextAccessibility")]
        public string AltTextAccessibility { get; set; }
    }
}
