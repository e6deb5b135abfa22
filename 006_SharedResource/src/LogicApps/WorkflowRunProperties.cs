/*
 * Holds a run's start, end and wait-end times as raw strings, plus its status. Status is not
 * nullable, so a missing key leaves the enum default.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class WorkflowRunProperties
    {
        [JsonProperty(PropertyName = "endTime")]
        public string EndTime { get; set; }
        [JsonProperty(PropertyName = "waitEndTime")]
        public string WaitEndTime { get; set; }
        [JsonProperty(PropertyName = "startTime")]
        public string StartTime { get; set; }
        [JsonProperty(PropertyName = "status")]
        public WorkflowRunStatus Status { get; set; }
    }
}
