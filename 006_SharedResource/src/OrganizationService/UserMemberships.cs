namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// Contains the school and section memberships for a graph user
    /// </summary>
    public class UserMemberships : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "UserMemberships";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// ObjectId
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Schools
        /// </summary>
        public Collection<SchoolResource> Schools { get; set; }

        /// <summary>
        /// Sections
        /// </summary>
        public Collection<SectionResource> Sections { get; set; }
    }
}
