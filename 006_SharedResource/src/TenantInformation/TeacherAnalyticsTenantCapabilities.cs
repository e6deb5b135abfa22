/*
 * Tenant capabilities as bit flags: None is 0, and ServiceHealthDashboard is bit 0, value 1.
 */
using System;
using System.Runtime.Serialization;

namespace Shared.Resource.TenantInformation
{
    [DataContract]
    [Flags]
    public enum TeacherAnalyticsTenantCapabilities
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        ServiceHealthDashboard = 1 << 0,
    }
}
