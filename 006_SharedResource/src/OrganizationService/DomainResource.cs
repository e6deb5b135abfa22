namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// Contains metadata for a given domain
    /// </summary>
    public class DomainResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "Domain";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The domain ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// True or false for whether it is the default domain or not
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// The domain name
        /// </summary>
        public string Name { get; set; }
    }
}
