namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Enum representing the various enablement states.
    /// </summary>
    public enum TenantState
    {
        Unknown,

        Enabled,

        Suspended,

        LockedOut,

        Deleting,

        Deleted,

        Whitelisted,

        Disabled,

        /// <summary>
        /// Summary and Detail record in the batch file has no student, teacher, class, or enrollment files
        /// </summary>
        HasNoData,

        /// <summary>
        /// Country not supported
        /// </summary>
        CountryNotSupported
    }
}
