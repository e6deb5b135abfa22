/*
 * Carries four strings, serialized under lowercase JSON names, that describe a REST response's
 * data, static data, mapping and filters.
 */
using Newtonsoft.Json;

namespace Shared.Resource.DataProcessor
{
    public class RestResponseFilterSource
    {
        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        [JsonProperty(PropertyName = "staticData")]
        public string StaticData { get; set; }

        [JsonProperty(PropertyName = "mapping")]
        public string Mapping { get; set; }

        [JsonProperty(PropertyName = "filters")]
        public string Filters { get; set; }
    }
}
