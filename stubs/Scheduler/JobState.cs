// Stand-in for Microsoft.Azure.Management.Scheduler.Models.JobState: the states of a scheduled job.
namespace Microsoft.Azure.Management.Scheduler.Models
{
    /// <summary>
    /// The state of a scheduled job.
    /// </summary>
    public enum JobState
    {
        Enabled,
        Disabled,
        Faulted,
        Completed,
    }
}
