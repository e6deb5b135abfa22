/*
 * Pairs a flight id, written under the JSON name "FeatureId", with an untyped payload.
 */
using Newtonsoft.Json;

namespace Shared.Resource
{
    public class FlightInformation
    {
        [JsonProperty(PropertyName = "FeatureId")]
        public string FlightId { get; set; }

        public object FlightPayload { get; set; }
    }
}
