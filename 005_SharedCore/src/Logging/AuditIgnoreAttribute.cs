using System;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Leaves a class or a property out of the fields serialized for audit.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class AuditIgnoreAttribute : Attribute
    {
    }
}
