using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Shared.Resource
{
    /// <summary>
    /// Resource that represents the field listing.
    /// </summary>
    /// <remarks>
    /// This is the model of the fields listing.
    /// </remarks>
    /// <example>
    /// {
    ///  "_embedded": {
    ///    "SyncFields": [     
    ///    ]
    ///  }
    ///  "_links": {}
    /// }
    /// </example>
    public class SyncFieldListingResource : Resource<SyncFieldListingResource.MyEmbedded, Links>
    {
        private const string RelName = "SyncFieldListing";

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Represents a container for embedded collections of objects.
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// Gets or sets the collection of sync fields.
            /// </summary>
            public Collection<SyncFieldResource> SyncFields { get; set; }

            /// <summary>
            /// Gets or sets the collection of sync object group.
            /// </summary>
            public Collection<SyncObjectGroupResource> SyncObjectGroups { get; set; }
        }
    }
}
