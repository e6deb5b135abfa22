/*
 * Maps one workflow run as returned in JSON: its id, name, type and a properties object with
 * timing and status.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class WorkflowRun
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "properties")]
        public WorkflowRunProperties Properties { get; set; }
    }
}
