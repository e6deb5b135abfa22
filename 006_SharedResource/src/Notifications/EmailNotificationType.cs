/*
 * Values start at 1, so 0 matches no notification type.
 */
namespace Shared.Resource.Notifications
{
    public enum EmailNotificationType
    {
        Digest = 1,
        QuarantinedProfile = 2,
    }
}
