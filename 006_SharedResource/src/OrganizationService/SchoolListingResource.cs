namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource{TEmbedded,TLinks}"/>
    /// <summary>
    /// Pagable School Listing
    /// </summary>
    public class SchoolListingResource : Resource<SchoolListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SchoolList";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Graph paging token
        /// </summary>
        public string PageToken { get; set; }

        /// <summary>
        /// Holds instances of <see cref="T:SchoolResource" />
        /// </summary>
        public class MyEmbedded
        {          
            /// <summary>
            /// Schools
            /// </summary>
            public Collection<SchoolResource> Schools { get; set; }
        }
    }
}
