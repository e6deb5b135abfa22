namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the result of a tenant activation
    /// </summary>
    public class ActivationResultResource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationResultResource"/> class.
        /// </summary>
        /// <param name="userActivationAttempted">Whether the user activation was attempted</param>
        /// <param name="tenantStatus">The tenant activation result</param>
        public ActivationResultResource(bool userActivationAttempted, TenantActivationResult tenantStatus)
        {
            UserActivationAttempted = userActivationAttempted;
            TenantStatus = tenantStatus;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user activation was attempted
        /// </summary>
        public bool UserActivationAttempted { get; set; }

        /// <summary>
        /// Gets or sets the tenant activation result
        /// </summary>
        public TenantActivationResult TenantStatus { get; set; }
    }
}
