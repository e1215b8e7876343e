using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// The stored file of a media item: its original name, MIME type, pixel size and byte size.
    /// </summary>
    public class MediaFile
    {
        [JsonProperty("originalFilename")]
        public string OriginalFilename { get; set; }

        [JsonProperty("mimeType")]
        public string MimeType { get; set; }

        [JsonProperty("width")]
        public int Width { get; set; }

        [JsonProperty("height")]
        public int Height { get; set; }

        [JsonProperty("size")]
        public decimal Size { get; set; }
    }
}
