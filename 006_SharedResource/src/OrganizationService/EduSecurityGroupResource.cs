namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// An education security group
    /// </summary>
    public class EduSecurityGroupResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "EduSecurityGroup";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The graph id of the group
        /// </summary>
        public string GraphId { get; set; }

        /// <summary>
        /// The group name
        /// </summary>
        public string Name { get; set; }
    }
}
