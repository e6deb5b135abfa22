namespace Shared.Resource.SISInventory.Models
{
    public enum EntryPropertyFlowType
    {
        /// <summary>
        /// Always write value.
        /// </summary>
        Always,

        /// <summary>
        /// Write if the entry is not present in the directory (add only).
        /// </summary>
        EntryAddOnly,
        
        /// <summary>
        /// Add only missing values.
        /// </summary>
        MultiValueAddOnly,

        /// <summary>
        /// Value used for both entry and multi-value add only.
        /// </summary>
        AddOnly,

        EntryPropertyAddOnly
    }
}
