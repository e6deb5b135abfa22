/*
 * Describes which client applications a conditional access policy includes, and which it
 * optionally excludes. Each entry is a group of client names, with "All" and "AllFirstParty" as
 * reserved values.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Shared.Resource.ConditionalAccessPolicy
{
    public class ClientRules
    {
        public const string AllApps = "All";
        public const string AllMSApps = "AllFirstParty";

        public class ClientCollection
        {
            public Collection<string> Clients { get; set; }
        }

        public Collection<ClientCollection> Include { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Collection<ClientCollection> Exclude { get; set; }
    }
}
