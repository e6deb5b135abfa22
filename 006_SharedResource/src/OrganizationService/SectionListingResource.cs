namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource{TEmbedded,TLinks}"/>
    /// <summary>
    /// Pagable Section Listing
    /// </summary>
    public class SectionListingResource : Resource<SectionListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        private const string RelName = "SectionList";

        /// <inheritdoc cref="Rel"/>
        public override string Rel => RelName;

        /// <summary>
        /// The school id.
        /// </summary>
        public string SchoolId { get; set; }

        /// <summary>
        /// The next request token.
        /// </summary>
        public string NextRequestToken { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether has more pages.
        /// </summary>
        public bool HasMorePages { get; set; }

        /// <summary>
        /// Holds instances of <see cref="SectionListingResource" />
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// Gets or sets the sections.
            /// </summary>
            public Collection<SectionResource> Sections { get; set; } = new Collection<SectionResource>();
        }
    }
}
