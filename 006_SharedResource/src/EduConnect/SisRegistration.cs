/*
 * JSON shape of an SIS registration for a tenant. The tenant id and provider are omitted when
 * null. Display name, token URL, partner, endpoint, app id and app key are marked AuditIgnore.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Core.Logging;

namespace Shared.Resource.EduConnect
{
    public class SisRegistration : Resource
    {
        private const string RelName = "SisRegistration";

        [JsonIgnore]
        public override string Rel => RelName;

        /// <summary>
        /// The tenant id is serialized as "id", not "tenantId".
        /// </summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string TenantId { get; set; }

        [JsonProperty(PropertyName = "service", NullValueHandling = NullValueHandling.Ignore)]
        public string SisProvider { get; set; }

        [JsonProperty(PropertyName = "displayName"), AuditIgnore]
        public string DisplayName { get; set; }

        [JsonProperty(PropertyName = "accessTokenUrl"), AuditIgnore]
        public string AccessTokenUrl { get; set; }

        [JsonProperty(PropertyName = "partnerId"), AuditIgnore]
        public string PartnerId { get; set; }

        /// <summary>
        /// This property serializes as "url".
        /// </summary>
        [JsonProperty(PropertyName = "url"), AuditIgnore]
        public string EndpointUrl { get; set; }

        [JsonProperty(PropertyName = "appId"), AuditIgnore]
        public string AppId { get; set; }

        [JsonProperty(PropertyName = "appKey"), AuditIgnore]
        public string AppKey { get; set; }
    }
}
