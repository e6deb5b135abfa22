namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;
    using Core.Logging;

    /// <inheritdoc cref="Resource{TEmbedded,TLinks}"/>
    /// <summary>
    /// Pagable Teacher Listing
    /// </summary>
    public class TeacherListingResource : Resource<TeacherListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "TeacherList";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <inheritdoc cref="SchoolResource.SchoolId"/>
        [PiiData]
        public string SchoolId { get; set; }

        /// <summary>
        /// Graph paging token
        /// </summary>
        public string PageToken { get; set; }

        /// <summary>
        /// Holds instances of <see cref="T:TeacherResource" />
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// Teachers
            /// </summary>
            public Collection<TeacherResource> Teachers { get; set; }
        }
    }
}
