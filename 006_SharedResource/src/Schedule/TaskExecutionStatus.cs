namespace Shared.Resource.Schedule
{
    /// <summary>
    /// Enum to represent the status of the current stage
    /// </summary>
    public enum TaskExecutionStatus
    {
        NoResult = 0,
        Success = 1,
        RetryInProgress = 2,
        Failure = 3,
        FailedToReportError = 4
    }
}
