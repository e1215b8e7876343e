using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// Links that belong to a media item.
    /// </summary>
    public class MediaLinks
    {
        /// <summary>
        /// The item's page in the media bank's own web interface.
        /// </summary>
        [JsonProperty("previewPage")]
        public string PreviewPage { get; set; }
    }
}
