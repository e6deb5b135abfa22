namespace Shared.Core.Security
{
    /// <summary>
    /// Interface for IUserIdResolver to judge anonymous and get user name
    /// </summary>
    public interface IUserIdResolver
    {
        /// <summary>
        /// Is the Student, is the name being undisclosed.
        /// </summary>
        /// <returns>true or false</returns>
        bool IsAnonymous();

        /// <summary>
        /// Gets the userId of the current user.
        /// </summary>
        /// <returns>user id</returns>
        string GetUserId();
    }
}
