namespace Shared.Core.Logging
{
    /// <summary>
    /// Commonly used AuditField Name
    /// </summary>
    public static class AuditFieldCommonName
    {
        /// <summary>
        /// User Id (Email)
        /// </summary>
        public const string UserId = nameof(UserId);

        /// <summary>
        /// Name of class that can be audited.
        /// </summary>
        public const string AuditableName = nameof(AuditableName);
    }
}
