namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource{TEmbedded,TLinks}"/>
    /// <summary>
    /// Pagable Student Listing
    /// </summary>
    public class StudentListingResource : Resource<StudentListingResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "StudentList";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <inheritdoc cref="SchoolResource.SchoolId"/>
        public string SchoolId { get; set; }

        /// <summary>
        /// Graph paging token
        /// </summary>
        public string PageToken { get; set; }

        /// <summary>
        /// Holds instances of <see cref="T:StudentResource" />
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// Students
            /// </summary>
            public Collection<StudentResource> Students { get; set; }
        }
    }
}
