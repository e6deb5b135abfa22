/*
 * Run statuses are written to JSON by member name through StringEnumConverter, such as "TimedOut";
 * NotSpecified, at 0, is what an unset field holds.
 */
namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WorkflowRunStatus
    {
        NotSpecified = 0,
        Succeeded = 1,
        Waiting = 2,
        Running = 3,
        Paused = 4,
        Suspended = 5,
        Skipped = 6,
        Ignored = 7,
        Aborted = 8,
        Cancelled = 9,
        Faulted = 10,
        Failed = 11,
        TimedOut = 12,
    }
}
