namespace Shared.Resource.OrganizationService
{
    /// <summary>
    /// User Report Generation Status
    /// </summary>
    public enum UserReportGenerationStatus
    {
        NotStarted,

        InProgress,

        Complete,

        Stale,

        Failed,

        Terminating = 99
    }
}
