/*
 * Triggers are numbered 1 to 4, so a default 0 names none.
 */
namespace Shared.Resource.Notifications
{
    public enum NotificationTrigger
    {
        Daily = 1,
        Weekly = 2,
        OnCompletion = 3,
        OnError = 4,
    }
}
