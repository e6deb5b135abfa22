/*
 * JSON model of the SIS service catalog. SisServices lists SisService entries, and each entry
 * nests its tenant attributes, its admin attributes and its named partners. SisAttributes in turn
 * holds the authorization modes that the service supports. Every type except
 * SupportedAuthorizationMode derives from Resource and reports its own class name as Rel.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource.EduConnect
{
    /// <summary>
    /// This is a plain nested DTO with no Rel, used only inside SisAttributes.
    /// </summary>
    public class SupportedAuthorizationMode
    {
        [JsonProperty("authorizationMode")]
        public string AuthorizationMode { get; set; }

        [JsonProperty("isExperimental")]
        public bool IsExperimental { get; set; }
    }

    public class SisAttributes : Resource
    {
        private const string RelName = "SisAttributes";

        [JsonIgnore]
        public override string Rel => RelName;

        /// <summary>
        /// These flags state which tenant values a registration for this service must supply.
        /// </summary>
        [JsonProperty(PropertyName = "requiresTenantUrl")]
        public bool RequiresTenantUrl { get; set; }

        [JsonProperty(PropertyName = "requiresTenantAppId")]
        public bool RequiresTenantAppId { get; set; }

        [JsonProperty(PropertyName = "requiresTenantAppKey"), AuditIgnore]
        public bool RequiresTenantAppKey { get; set; }

        [JsonProperty(PropertyName = "requiresEmailVerification"), AuditIgnore]
        public bool RequiresEmailVerification { get; set; }

        [JsonProperty(PropertyName = "supportedAuthorizationModes"), AuditIgnore]
        public List<SupportedAuthorizationMode> SupportedAuthorizationModes { get; set; }
    }

    public class SisAdminAttributes : Resource
    {
        private const string RelName = "SisAdminAttributes";

        [JsonIgnore]
        public override string Rel => RelName;

        /// <summary>
        /// The JSON name here is "experimental", unlike the "isExperimental" used by the partner
        /// and authorization-mode types.
        /// </summary>
        [JsonProperty(PropertyName = "experimental")]
        public bool IsExperimental { get; set; }

        [JsonProperty(PropertyName = "requiresDisplayName")]
        public bool RequiresDisplayName { get; set; }

        [JsonProperty(PropertyName = "requiresAccessTokenUrl")]
        public bool RequiresAccessTokenUrl { get; set; }

        [JsonProperty(PropertyName = "supportsGradeSync")]
        public bool SupportsGradeSync { get; set; }

        [JsonProperty("registrationType")]
        public AdminRegistrationType RegistrationType { get; set; }
    }

    public class SisServices : Resource
    {
        private const string RelName = "SisServices";

        [JsonIgnore]
        public override string Rel => RelName;

        /// <summary>
        /// There is no JsonProperty here, so the JSON name follows the serializer's default.
        /// </summary>
        public IEnumerable<SisService> Services { get; set; }
    }

    public class SisService : Resource
    {
        private const string RelName = "SisService";

        [JsonIgnore]
        public override string Rel => RelName;

        [JsonProperty(PropertyName = "id")]
        public string SisId { get; set; }

        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }

        [JsonProperty(PropertyName = "iconUri")]
        public string IconUri { get; set; }

        [JsonProperty(PropertyName = "attributes")]
        public SisAttributes Attributes { get; set; }

        [JsonProperty(PropertyName = "adminAttributes")]
        public SisAdminAttributes AdminAttributes { get; set; }

        [JsonProperty(PropertyName = "supportedPartners")]
        public IEnumerable<SisNamedPartners> SupportedPartners { get; set; }
        /// <summary>
        /// Returns only the id, so a service with a null id prints as null.
        /// </summary>
        public override string ToString()
        {
            return SisId;
        }
    }
}
