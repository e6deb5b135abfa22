/*
 * Actions are numbered 1 to 3, so a default 0 names none.
 */
namespace Shared.Resource.Notifications
{
    public enum NotificationAction
    {
        Enable = 1,
        Update = 2,
        Disable = 3,
    }
}
