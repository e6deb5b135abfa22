// Stand-in for the telemetry agent's audit log (IfxAudit and its property types, and the
// Ifx.AuditSchema base of audited data). Each audit is kept in memory, in LoggedAudits, so a test
// can read what was audited.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Microsoft.Cloud.InstrumentationFramework
{
    /// <summary>
    /// Outcome of an audited operation.
    /// </summary>
    public enum OperationResult
    {
        Success,
        Failure
    }

    /// <summary>
    /// Category of an audit event.
    /// </summary>
    public enum AuditEventCategory
    {
        APPACCESS
    }

    /// <summary>
    /// Kind of identity a caller is named by.
    /// </summary>
    public enum CallerIdentityType
    {
        WindowsSID
    }

    /// <summary>
    /// Who called the audited operation.
    /// </summary>
    public class CallerIdentity
    {
        public CallerIdentity(CallerIdentityType type, string value)
        {
            Type = type;
            Value = value;
        }

        public CallerIdentityType Type { get; }

        public string Value { get; }
    }

    /// <summary>
    /// The properties every audit has.
    /// </summary>
    public class AuditMandatoryProperties
    {
        private readonly List<AuditEventCategory> _categories = new List<AuditEventCategory>();
        private readonly List<CallerIdentity> _callerIdentities = new List<CallerIdentity>();
        private readonly Dictionary<string, string> _targetResources = new Dictionary<string, string>();

        public string OperationName { get; set; }

        public OperationResult ResultType { get; set; }

        public IReadOnlyList<AuditEventCategory> AuditCategories => _categories;

        public IReadOnlyList<CallerIdentity> CallerIdentities => _callerIdentities;

        public IReadOnlyDictionary<string, string> TargetResources => _targetResources;

        public void AddAuditCategory(AuditEventCategory category)
        {
            _categories.Add(category);
        }

        public void AddCallerIdentities(params CallerIdentity[] callerIdentities)
        {
            _callerIdentities.AddRange(callerIdentities);
        }

        public void AddTargetResource(string resourceType, string resourceName)
        {
            _targetResources[resourceType] = resourceName;
        }
    }

    /// <summary>
    /// The properties an audit may have.
    /// </summary>
    public class AuditOptionalProperties
    {
        public string CallerIpAddress { get; set; }

        public string ResultDescription { get; set; }

        public string RequestId { get; set; }
    }

    /// <summary>
    /// An audit that was logged.
    /// </summary>
    public sealed class AuditRecord
    {
        public Ifx.AuditSchema Data { get; internal set; }

        public AuditMandatoryProperties Mandatory { get; internal set; }

        public AuditOptionalProperties Optional { get; internal set; }
    }

    /// <summary>
    /// Writes audits.
    /// </summary>
    public static class IfxAudit
    {
        private static readonly ConcurrentQueue<AuditRecord> Logged = new ConcurrentQueue<AuditRecord>();

        /// <summary>
        /// Gets every audit logged so far, oldest first.
        /// </summary>
        public static IReadOnlyList<AuditRecord> LoggedAudits => Logged.ToArray();

        /// <summary>
        /// Logs an application audit that carries extra data.
        /// </summary>
        public static void LogExtendedApplicationAudit(Ifx.AuditSchema data, AuditMandatoryProperties mandatoryProperties, AuditOptionalProperties optionalProperties)
        {
            Logged.Enqueue(new AuditRecord { Data = data, Mandatory = mandatoryProperties, Optional = optionalProperties });
        }
    }
}

namespace Ifx
{
    /// <summary>
    /// Base of the data an audit carries.
    /// </summary>
    public class AuditSchema
    {
    }
}
