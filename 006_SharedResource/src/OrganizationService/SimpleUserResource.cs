namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A user listed within a section
    /// </summary>
    public class SimpleUserResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SimpleUser";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }
    }
}
