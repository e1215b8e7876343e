using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// The answer to an upload: its status and the id the new item got.
    /// </summary>
    public class SuccessGatewayUpload
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
