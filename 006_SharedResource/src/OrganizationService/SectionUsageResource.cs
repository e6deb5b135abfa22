namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A Class containing Section Usage returned from the DCM service
    /// </summary>
    public class SectionUsageResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SectionUsage";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }
    }
}
