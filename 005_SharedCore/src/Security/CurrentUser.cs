namespace Shared.Core.Security
{
    using Shared.Core.Models;

    /// <summary>
    /// The user a request is made for.
    /// </summary>
    public class CurrentUser
    {
        /// <summary>
        /// Gets or sets the user ID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the ID of the user's tenant.
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets the user type.
        /// </summary>
        public UserType UserType { get; set; }
    }
}
