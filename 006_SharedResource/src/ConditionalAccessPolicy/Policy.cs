/*
 * Policy resource mapped from JSON, carrying identity, type, policy detail strings and an optional
 * tenant default marker, plus shared constant names and values.
 */
namespace Shared.Resource.ConditionalAccessPolicy
{
    using System.Collections.ObjectModel;

    using Newtonsoft.Json;

    public class Policy : Resource
    {
        /// <summary>
        /// PolicyType and ObjectType are plain int and string fields, so these constants give them
        /// named values.
        /// </summary>
        public const int ConditionalAccessPolicyType = 18;
        public const string PolicyObjectType = "Policy";
        public const string DefaultTenantPolicyName = "Default Tenant Policy";
        public const string LastUpdatedTimestampPropertyName = "LastUpdatedTimestamp";

        private const string RelName = "Policy";

        /// <summary>
        /// JsonIgnore keeps Rel out of the serialized policy.
        /// </summary>
        [JsonIgnore]
        public override string Rel => RelName;

        [JsonProperty("objectId")]
        public string ObjectId { get; set; }

        [JsonProperty("objectType")]
        public string ObjectType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("policyType")]
        public int PolicyType { get; set; }

        [JsonProperty("policyDetail")]
        public Collection<string> PolicyDetailStrings { get; set; }

        /// <summary>
        /// Left out of the JSON when null, rather than written as null.
        /// </summary>
        [JsonProperty("tenantDefaultPolicy", NullValueHandling = NullValueHandling.Ignore)]
        public int? TenantDefaultPolicy { get; set; }
    }
}
