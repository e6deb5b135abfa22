/*
 * Workflow states are written to JSON by name; NotSpecified, at 0, is the unset default.
 */
namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WorkflowState
    {
        NotSpecified = 0,
        Completed = 1,
        Enabled = 2,
        Disabled = 3,
        Deleted = 4,
        Suspended = 5,
    }
}
