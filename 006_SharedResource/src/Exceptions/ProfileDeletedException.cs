namespace Shared.Resource.Exceptions
{
    using System;

    /// <inheritdoc />
    /// <summary>
    /// An exception that indicates that the user is trying to access a deleted/missing profile.
    /// </summary>
    public class ProfileDeletedException : InvalidOperationException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProfileDeletedException()
        {
        }

        /// <inheritdoc />
        public ProfileDeletedException(string message) : base(message)
        {
        }
    }
}
