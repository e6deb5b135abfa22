/*
 * Holds only the trigger's state, which is null when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class WorkflowTriggerProperties
    {
        [JsonProperty(PropertyName = "state")]
        public WorkflowState? State { get; set; }
    }
}
