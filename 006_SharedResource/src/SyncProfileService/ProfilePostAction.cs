/*
 * Actions that can follow on a profile; Unknown is the default 0.
 */
namespace Shared.Resource.SyncProfileService
{
    public enum ProfilePostAction
    {
        Unknown,
        Disable,
        QueueForDeletion,
        Delete,
        Stop,
        Upgrade,
        RevertUpgrade,
        Restart,
        UpdateProfileMetadata,
        /// <summary>
        /// Jumps to 12, so 9 to 11 are unnamed and the later members count on from 13 up to 21.
        /// </summary>
        RequestSettingsRotation = 12,
        RotateSettings,
        RotateSettingsCleanup,
        EnableEnrollment,
        MajorVersionUpgrade,
        Start,
        Lock,
        Unlock,
        StartCleanup,
        UnlockForReuse,
    }
}
