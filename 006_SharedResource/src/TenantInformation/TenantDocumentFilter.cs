using System.Runtime.Serialization;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Available selectors to decide which tenant documents to return
    /// </summary>
    [DataContract]
    public enum TenantDocumentFilter
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// 1. The state is Enabled
        /// 2. TeacherAnalyticsCapabilities is ServiceHealthDashboard
        /// 3. The account is not an internal test account
        /// </summary>
        [EnumMember]
        EnabledTenants = 1,

        /// <summary>
        /// The document is required for SHD (Service Health Dashboard) onboarding to be completed
        /// </summary>
        [EnumMember]
        RequiredForShdOnboarding = 2,

        [EnumMember]
        RequireServicePlanBackfill = 3,
    }
}
