using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// Preview renditions of a media item, keyed by their width in pixels.
    /// </summary>
    public class MediaPreviews
    {
        [JsonProperty("512")]
        public Preview Var512 { get; set; }
    }

    /// <summary>
    /// One preview rendition.
    /// </summary>
    public class Preview
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
