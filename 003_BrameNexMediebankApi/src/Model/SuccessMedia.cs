using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// The metadata of one media item.
    /// </summary>
    public class SuccessMedia
    {
        [JsonProperty("data")]
        public Media Data { get; set; }
    }
}
