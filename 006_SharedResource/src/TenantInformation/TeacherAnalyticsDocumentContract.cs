using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the document for storing Teacher Analytics related attributes for a tenant
    /// </summary>
    public class TeacherAnalyticsDocumentContract
    {
        /// <summary>
        /// The cluster name for non Epoch StudentSchoolData(SSD) code flow tenants
        /// </summary>
        private const string UnknownClusterName = "<None>";

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [JsonRequired]
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets the state for a tenant
        /// </summary>
        [JsonRequired]
        public TenantState State { get; set; }

        /// <summary>
        /// Gets or sets the schema version
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ServicePlan is backfilled
        /// </summary>
        public bool IsServicePlanBackfilled { get; set; }

        /// <summary>
        /// Gets or sets the TeacherAnalyticsTenantCapabilities. @see <see cref="TeacherAnalyticsTenantCapabilities"/>
        /// </summary>
        public TeacherAnalyticsTenantCapabilities Capabilities { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the tenant extensions that could be applied
        /// </summary>
        public IDictionary<string, object> Extensions { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// Gets or sets the cluster name for SSD code flow
        /// </summary>
        public string ClusterName { get; set; } = UnknownClusterName;

        /// <summary>
        /// Gets or sets a value indicating whether the Teacher Analytics pipeline is disabled
        /// </summary>
        public bool IsDisabled { get; set; } = true;
    }
}
