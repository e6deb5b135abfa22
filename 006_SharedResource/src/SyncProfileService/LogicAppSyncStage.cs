namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// Enum to represent the various stages of processing for logic app profiles
    /// </summary>
    public enum LogicAppSyncStage
    {
        Extracting = 1,
        Validating = 2,
        Syncing = 3,
        ProcessingSchoolAndSections = 4,
        ProcessingUsers = 5,
        ProcessingEnrollments = 6,
        Teamify = 7,
        EnableOrgView = 8,
        SettingUpSecurityGroups = 9,
        ProcessingOptionalMappings = 10
    }
}
