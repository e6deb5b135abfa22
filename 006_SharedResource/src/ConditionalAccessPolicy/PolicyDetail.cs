/*
 * Policy detail resource with a version, an Enabled or Disabled state, an optional timestamp,
 * lists of control strings, and conditions naming included and excluded users and groups; the
 * nested types model the JSON shape.
 */
namespace Shared.Resource.ConditionalAccessPolicy
{
    using System;
    using System.Collections.ObjectModel;

    using Newtonsoft.Json;

    public class PolicyDetail : Resource
    {
        // Supported Control Flags
        public const string EnabledState = "Enabled";
        public const string DisabledState = "Disabled";

        // Access Control
        public const string BlockControl = "Block";

        private const string RelName = "PolicyDetail";
        /// <summary>
        /// These members carry no JsonProperty names, so they use their C# names in JSON unless the
        /// serializer settings change naming.
        /// </summary>
        public int Version { get; set; }

        // Possible values: "Enabled", "Disabled"
        public string State { get; set; }

        /// <summary>
        /// Omitted from JSON when null; its name matches Policy.LastUpdatedTimestampPropertyName.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastUpdatedTimestamp { get; set; }

        public Collection<PolicyControl> Controls { get; set; }

        public PolicyConditions Conditions { get; set; }

        [JsonIgnore]
        public override string Rel => RelName;

        /// <summary>
        /// Each control entry holds its own list of strings.
        /// </summary>
        public class PolicyControl
        {
            public Collection<string> Control { get; set; }
        }

        public class PolicyConditions
        {
            public ClientRules Clients { get; set; }

            public UserRules Users { get; set; }
        }
    }

    public class UserRules
    {
        /// <summary>
        /// Exclude and the inner Users and Groups lists are omitted from JSON when null; Include is
        /// written even when null.
        /// </summary>
        public Collection<UserCollection> Include { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Collection<UserCollection> Exclude { get; set; }

        public class UserCollection
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Collection<string> Users { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Collection<string> Groups { get; set; }
        }
    }
}
