namespace Shared.Resource.Exceptions
{
    using System;

    /// <inheritdoc />
    /// <summary>
    /// An exception that indicates that the user is trying to run sync while SDS is turned off.
    /// </summary>
    public class SdsDisabledException : UnauthorizedAccessException
    {
        /// <inheritdoc />
        public SdsDisabledException()
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// An exception that indicates that the user is trying to run sync while SDS is turned off.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="instanceId"></param>
        /// <param name="operationName"></param>
        public SdsDisabledException(string tenantId, string instanceId, string operationName) : base(ConstructExceptionMessage(tenantId, instanceId, operationName))
        {
        }

        /// <summary>
        /// A static function to build and return an exception message following the defined standard.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="instanceId"></param>
        /// <param name="operationName"></param>
        /// <returns></returns>
        public static string ConstructExceptionMessage(string tenantId, string instanceId, string operationName)
        {
            return "Aborting " + operationName + " for Tenant Id " + tenantId + " and Instance Id {" + instanceId + "} because SDS is turned off for the tenant.";
        }
    }
}
