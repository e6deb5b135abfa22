using Newtonsoft.Json;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Base class for objects that are logged as audit. Its audit fields are its JSON properties,
    /// written through <see cref="PiiJsonConverter"/>: AuditIgnore and JsonIgnore leave a field out
    /// and PiiData marks it as personal data.
    /// </summary>
    public abstract class Auditable : IAuditable
    {
        /// <summary>
        /// Name of the Auditable Object, the type name unless overridden.
        /// </summary>
        [JsonIgnore]
        public virtual string AuditableName => GetType().Name;

        /// <summary>
        /// Serialize AuditFields, containing many user privacy data (--which should be differentiated from ManagedFields)
        /// </summary>
        public virtual string SerializeFieldsforAudit()
        {
            return JsonConvert.SerializeObject(this, Formatting.None, new PiiJsonConverter());
        }
    }
}
