/*
 * Maps a workflow trigger's JSON: name, id and a properties object carrying its state.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class WorkflowTrigger
    {
        [JsonProperty(PropertyName = "properties")]
        public WorkflowTriggerProperties Properties { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
