namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the request for deleting a tenant. If the UserId is provided, we ensure that the UserId in the request matches
    /// with the tenant document UserId.
    /// </summary>
    public class TenantDeletionRequest
    {
        /// <summary>
        /// Gets or sets the UserId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the Region
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tenant is SDS Ops
        /// </summary>
        public bool IsSdsOps { get; set; }

        /// <summary>
        /// Gets or sets the ProfileId
        /// </summary>
        public string ProfileId { get; set; }
    }
}
