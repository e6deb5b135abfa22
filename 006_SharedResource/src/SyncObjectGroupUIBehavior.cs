/*
 * UI behavior: None, at 0, is the default, and CheckBox is 1.
 */
namespace Shared.Resource
{
    public enum SyncObjectGroupUIBehavior
    {
        None = 0,
        CheckBox = 1
    }
}
