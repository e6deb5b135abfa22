/*
 * Options are numbered 1 to 3, so a default 0 names none.
 */
namespace Shared.Resource
{
    public enum SyncOption
    {
        Manual = 1,
        Automatic = 2,
        Hybrid = 3,
    }
}
