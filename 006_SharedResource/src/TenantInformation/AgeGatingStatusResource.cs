using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Resource representing age gating status for minors
    /// </summary>
    public class AgeGatingStatusResource : Resource
    {
        private const string RelName = "AgeGatingStatus";

        /// <summary>
        /// Gets Rel value for age gating resource
        /// </summary>
        [JsonIgnore]
        public override string Rel
        {
            get { return RelName; }
        }

        /// <summary>
        /// Gets or sets the value indicating if both the minor and consent polcies are enabled or not
        /// </summary>
        public bool IsMinorWithConsentEnabled { get; set; }

        /// <summary>
        /// Gets or sets the value indicating if the student policy is enabled or not
        /// </summary>
        public bool IsStudentPolicyEnabled { get; set; }

        /// <summary>
        /// Gets or sets the user access policy CustomPolicyName currently assigned to the tenant
        /// </summary>
        public string StudentAccessPolicyName { get; set; }
    }
}
