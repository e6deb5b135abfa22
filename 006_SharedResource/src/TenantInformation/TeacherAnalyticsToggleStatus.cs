namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the state of TeacherAnalytics pipeline
    /// </summary>
    public class TeacherAnalyticsToggleStatus
    {
        public bool DeletionInProgress { get; set; }

        public bool IsDisabled { get; set; } = true;
    }
}
