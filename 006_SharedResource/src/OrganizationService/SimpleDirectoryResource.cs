namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// The identity of a directory object
    /// </summary>
    public class SimpleDirectoryResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SimpleDirectory";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The graph id of the object
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// The directory type of the object
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// The display name of the object
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The education type of the object
        /// </summary>
        public string EducationObjectType { get; set; }
    }
}
