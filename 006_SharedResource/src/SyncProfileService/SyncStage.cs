namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// Enum to represent the various stages of processing
    /// </summary>
    public enum SyncStage
    {
        Validating = 1,
        Syncing = 2,
        ProcessingSchoolAndSections = 3,
        ProcessingUsers = 4,
        ProcessingEnrollments = 5,
        Teamify = 6,
        EnableOrgView = 7,
        SettingUpSecurityGroups = 8,
        ProcessingOptionalMappings = 9
    }
}
