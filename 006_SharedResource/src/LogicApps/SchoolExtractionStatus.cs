/*
 * Pairs a school id with whether its extraction has finished, under camelCase JSON keys.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class SchoolExtractionStatus
    {
        [JsonProperty(PropertyName = "schoolId")]
        public string SchoolId { get; set; }
        [JsonProperty(PropertyName = "isComplete")]
        public bool IsComplete { get; set; }
    }
}
