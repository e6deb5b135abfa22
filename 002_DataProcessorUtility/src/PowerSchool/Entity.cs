/*
 * Base for JSON entities; it supplies the string Id read from the id key.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public abstract class Entity
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
