using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents a school listing.
    /// </summary>
    public class SisSchoolListingResource : Resource<SisSchoolListingResource.MyEmbedded, Links>
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "SchoolList";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Represents all embedded sub-resources.
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            ///     Gets or sets the school list.
            /// </summary>
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This probably should be readonly, but other code uses it without resetting the list.")]
            public ICollection<SisSchoolResource> SchoolList { get; set; }
        }
    }
}
