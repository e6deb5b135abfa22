/*
 * Maps a Logic App workflow's JSON: location, name, id and a properties object holding definition,
 * state and parameters.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class Workflow
    {
        [JsonProperty(PropertyName = "location")]
        public string Location { get; set; }
        [JsonProperty(PropertyName = "properties")]
        public WorkflowProperties Properties { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
