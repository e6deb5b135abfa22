namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Represents search tags to resolve advance schema.
    /// </summary>
    public class SchemaSearchTags
    {
        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the user sync setup.
        /// </summary>
        public string UserSyncSetup { get; set; }

        /// <summary>
        /// Gets or sets the user id source.
        /// </summary>
        public string UserIdSource { get; set; }

        /// <summary>
        /// Gets or sets the region.
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Gets or sets the Type of the resource to which this schema search tags correspond.
        /// </summary>
        public SISInventoryResourceType ResourceType { get; set; }
    }
}
