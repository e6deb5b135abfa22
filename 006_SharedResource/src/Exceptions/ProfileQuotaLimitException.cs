namespace Shared.Resource.Exceptions
{
    using System;
    using System.Collections.Generic;

    /// <inheritdoc />
    /// <summary>
    /// An exception that indicates that the tenant has created the max number of profiles.
    /// </summary>
    public class ProfileQuotaLimitException : Exception
    {
        /// <summary>
        /// An exception that indicates that the tenant has created the max number of profiles.
        /// </summary>
        public ProfileQuotaLimitException() { }

        /// <summary>
        /// An exception that indicates that the tenant has created the max number of profiles.
        /// </summary>
        public ProfileQuotaLimitException(string message) : base(message) { }

        /// <summary>
        /// An exception that indicates that the tenant has created the max number of profiles.
        /// </summary>
        public ProfileQuotaLimitException(string tenantId, string operationName, IEnumerable<string> activeInstanceIds) :
            base(ConstructExceptionMessage(tenantId, operationName, activeInstanceIds)) { }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        /// <returns>the exception message.</returns>
        public static string ConstructExceptionMessage(string tenantId, string operationName, IEnumerable<string> activeInstanceIds) =>
            $"Aborting {operationName}. Tenant Id {tenantId} cannot create new profile, since tenant has the max number {Constants.MaxNumberOfActiveProfiles} of active profiles. Active profiles ids: {(activeInstanceIds == null ? string.Empty : string.Join(", ", activeInstanceIds))}";
    }
}
