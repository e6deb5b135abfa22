using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A representation of a list where each element is a profile.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SyncProfileListingResource : Resource<SyncProfileListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// The name expected on a SyncProfileListing.
        /// </summary>
        public const string RelName = "SyncProfileListing";

        #region Properties
        /// <inheritdoc cref="IResource.Rel"/>
        public override string Rel => RelName;

        /// <summary>
        /// Gets or sets the tenant id.
        /// </summary>
        /// <value>
        /// The tenant id.
        /// </value>
        public string TenantId { get; set; }
        #endregion

        /// <summary>
        /// Class for "_embedded" information. 
        /// </summary>
        public new class MyEmbedded
        {
            /// <summary>
            /// Gets or sets the synchronization profiles.
            /// </summary>
            public Collection<SyncProfileResource> SyncProfiles { get; set; }
        }
    }
}
