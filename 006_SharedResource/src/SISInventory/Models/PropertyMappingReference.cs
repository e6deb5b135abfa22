namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Property mapping reference model.
    /// </summary>
    public class PropertyMappingReference
    {
        /// <summary>
        /// Gets or Sets whether the source is a reference property.
        /// </summary>
        public bool IsReference { get; set; }

        /// <summary>
        /// Gets or sets the Mapping Reference Name.
        /// </summary>
        public string MappingName { get; set; }
    }
}
