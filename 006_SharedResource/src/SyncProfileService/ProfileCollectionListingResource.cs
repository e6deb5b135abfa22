using Newtonsoft.Json;
using Shared.Core.Logging;
using Shared.Core.Models;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A representation of a collection of profile collections.
    /// </summary>
    public class ProfileCollectionListingResource : Resource<ProfileCollectionListingResource.MyEmbedded, Links>, ICachable
    {
        /// <summary>
        /// The format string for the profile collection cache key.
        /// </summary>
        public const string ProfileCollectionCacheKeyFormat = "Sync:FE_ProfileCollectionInfo_{0}";

        #region Properties
        /// <summary>
        /// The name expected on a ProfileCollectionListing.
        /// </summary>
        public const string RelName = "ProfileCollectionListing";

        /// <inheritdoc cref="IResource.Rel"/>
        public override string Rel => RelName;

        /// <summary>
        /// Gets the profile collection cache key.
        /// </summary>
        /// <value>
        /// The profile collection cache key.
        /// </value>
        public string Id => GetProfileCollectionCacheKey(this.TenantId);

        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        /// <value>
        /// The tenant identifier.
        /// </value>
        public string TenantId { get; set; }
        #endregion

        #region Static methods
        /// <summary>
        /// Gets the profile collection cache key.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns>ProfileCollection Cache key</returns>
        public static string GetProfileCollectionCacheKey(string tenantId)
        {
            return string.Format(CultureInfo.InvariantCulture, ProfileCollectionCacheKeyFormat, tenantId);
        }
        #endregion

        /// <summary>
        /// Class for "_embedded" information. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Maintained for backwards compatibility")]
        public class MyEmbedded
        {
            /// <summary>
            /// Gets or sets the profile collection resources.
            /// </summary>
            public Collection<ProfileCollectionResource> ProfileCollections { get; set; }
        }
    }
}
