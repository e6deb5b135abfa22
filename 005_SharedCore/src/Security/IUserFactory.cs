namespace Shared.Core.Security
{
    using System.Linq;
    using System.Security.Claims;

    /// <summary>
    /// interface of factory class to get a user in Class Connect.
    /// </summary>
    public interface IUserFactory
    {
        /// <summary>
        /// Gets a user from the User object or with the help of the claims identity.
        /// </summary>
        /// <param name="identity">identity of the claim whose user we wish to get</param>
        /// <returns>User</returns>
        CurrentUser GetUser(ClaimsIdentity identity = null);
    }
}
