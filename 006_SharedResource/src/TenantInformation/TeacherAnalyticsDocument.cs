using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Resource;
using Shared.Resource.SyncProfileService;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the document for storing Teacher Analytics statistics
    /// </summary>
    public class TeacherAnalyticsDocument : TenantStatusDocumentBase
    {
        /// <summary>
        /// The Machine Learning toggle enabled extension key
        /// </summary>
        public const string MachineLearningToggleEnabledExtensionKey = "MachineLearningEnabled";

        /// <summary>
        /// The cluster name for non Epoch StudentSchoolData(SSD) code flow tenants
        /// </summary>
        private const string UnknownClusterName = "<None>";

        /// <summary>
        /// Initializes a new instance of the <see cref="TeacherAnalyticsDocument"/> class.
        /// Default constructor
        /// </summary>
        public TeacherAnalyticsDocument() : base(SdsMetadataDocumentType.TeacherAnalyticsTenantDetails)
        {
        }

        /// <summary>
        /// Gets or sets the cluster name for SSD code flow
        /// </summary>
        public string ClusterName { get; set; } = UnknownClusterName;

        /// <summary>
        /// Gets or sets a value indicating whether the Student extensibility Teacher Analytics pipeline is disabled
        /// </summary>
        public bool IsDisabled { get; set; } = true;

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
    }
}
