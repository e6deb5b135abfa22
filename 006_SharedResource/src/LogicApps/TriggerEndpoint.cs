/*
 * Holds a trigger endpoint's value and method, read from the JSON keys value and method.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class TriggerEndpoint
    {
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "method")]
        public string Method { get; set; }
    }
}
