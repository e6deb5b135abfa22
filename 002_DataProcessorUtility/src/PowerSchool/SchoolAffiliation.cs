/*
 * Records one school affiliation in a staff record: the school id, plus type and status as raw
 * strings.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class SchoolAffiliation
    {
        [JsonProperty("school_id")]
        public string SchoolId { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
