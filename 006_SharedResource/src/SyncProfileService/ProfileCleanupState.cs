/*
 * Cleanup states with implicit values 0 to 5, so NotStarted is the default.
 */
namespace Shared.Resource.SyncProfileService
{
    public enum ProfileCleanupState
    {
        NotStarted,
        InProgress,
        Complete,
        Error,
        ReadyForReuse,
        TimeOut
    }
}
