namespace Shared.Core.Logging
{
    /// <summary>
    /// Interface for the thing that is logged as Audit
    /// </summary>
    public interface IAuditable
    {
        /// <summary>
        /// Name of the Auditable Object
        /// </summary>
        string AuditableName { get; }

        /// <summary>
        /// Serialize AuditFields, containing many user privacy data (--which should be differentiated from ManagedFields)
        /// </summary>
        string SerializeFieldsforAudit();
    }
}
