namespace Shared.Resource.Exceptions
{
    using System;

    /// <inheritdoc />
    /// <summary>
    /// An exception that indicates that the profile is locked due to being disabled or paused.
    /// </summary>
    public class ProfileLockedException : Exception
    {
        /// <summary>
        /// An exception that indicates that the profile is locked due to being disabled or paused.
        /// </summary>
        public ProfileLockedException()
        {
        }

        /// <inheritdoc />
        public ProfileLockedException(string message) : base(message)
        {
        }

        /// <summary>
        /// An exception that indicates that the profile is locked due to being disabled or paused.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="instanceId"></param>
        /// <param name="operationName"></param>
        /// <param name="lockMetric"></param>
        public ProfileLockedException(string tenantId, string instanceId, string operationName, string lockMetric) : base(ConstructExceptionMessage(tenantId, instanceId, operationName, lockMetric))
        {
        }

        /// <summary>
        /// A static function to build and return an exception message following the defined standard.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="instanceId"></param>
        /// <param name="operationName"></param>
        /// <param name="lockMetric"></param>
        /// <returns></returns>
        public static string ConstructExceptionMessage(string tenantId, string instanceId, string operationName, string lockMetric)
        {
            return $"Aborting {operationName} for Tenant: {tenantId} and Profile: {instanceId} due to {lockMetric}";
        }
    }
}
