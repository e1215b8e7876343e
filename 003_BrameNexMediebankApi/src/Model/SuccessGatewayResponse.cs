using Newtonsoft.Json;

namespace BrameNex.Mediebank.Model
{
    /// <summary>
    /// The answer to an edit: its status and the id of the item edited.
    /// </summary>
    public class SuccessGatewayResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
