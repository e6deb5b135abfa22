namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource"/>
    /// <summary>
    /// Contains metadata for a given tenant's associated SKU ids
    /// </summary>
    public class SubscribedSkuListingResource : Resource<SubscribedSkuListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SubscribedSkuListing";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Holds instances of <see cref="T:SkuResource" />
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// SubscribedSkus
            /// </summary>
            public Collection<SkuResource> SubscribedSkus { get; set; }
        }
    }
}
