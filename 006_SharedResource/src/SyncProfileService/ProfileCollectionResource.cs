using Shared.Core.Logging;
using Shared.Resource.SisRestClient;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// Contains all the profiles in a tenant and defines shared synchronization settings for the profiles it contains.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ProfileCollectionResource : Resource<ProfileCollectionResource.MyEmbedded, Links>
    {
        #region Properties
        /// <summary>
        /// The name expected on a ProfileCollection.
        /// </summary>
        public const string RelName = "ProfileCollection";

        /// <inheritdoc cref="IResource.Rel"/>
        public override string Rel => RelName;

        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        /// <value>
        /// The tenant identifier.
        /// </value>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets the object identifier.
        /// </summary>
        /// <value>
        /// The object identifier.
        /// </value>
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [PiiData]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The name of the description.
        /// </value>
        public string Description { get; set; }
        #endregion

        /// <summary>
        /// Class for "_embedded" information. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Maintained for backwards compatibility")]
        [AuditIgnore]
        public new class MyEmbedded
        {
            /// <summary>
            /// Gets or sets the synchronization profile list.
            /// </summary>
            public SyncProfileListingResource SyncProfileList { get; set; }

            /// <summary>
            /// Gets or sets the ProfileCollection admins' names.
            /// </summary>
            [PiiData]
            public Collection<string> AdminNames { get; set; }
        }
    }
}
