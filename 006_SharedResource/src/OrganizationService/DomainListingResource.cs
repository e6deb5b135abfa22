namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource"/>
    /// <summary>
    /// Contains metadata for a given tenant's associated domains
    /// </summary>
    public class DomainListingResource : Resource<DomainListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "DomainListing";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Holds <see cref="DomainResource"/> instances
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// Domains
            /// </summary>
            public Collection<DomainResource> Domains { get; set; }
        }
    }
}
