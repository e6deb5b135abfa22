/*
 * Implicit values run from 0 to 5, so Add, not None, is the default.
 */
namespace Shared.Resource.SISInventory.Models
{
    public enum EntryPropertyModificationType
    {
        Add,
        Modify,
        Remove,
        Replace,
        Unspecified,
        None
    }
}
