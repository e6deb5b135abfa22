/*
 * Payload for posting an SIS registration. It carries the configuration, a contact email and the
 * authorization modes offered, and omits null configuration and email from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Core.Logging;

namespace Shared.Resource.EduConnect
{
    public class PostRegistrationPayload : Resource
    {
        private const string RelName = "PostRegistrationPayload";

        [JsonIgnore]
        public override string Rel => RelName;

        [JsonProperty(PropertyName = "sisConfiguration", NullValueHandling = NullValueHandling.Ignore), PiiData]
        public SisRegistration SisConfiguration { get; set; }

        [JsonProperty(PropertyName = "email", NullValueHandling = NullValueHandling.Ignore), PiiData]
        public string Email { get; set; }

        /// <summary>
        /// There is no JsonProperty on this property, so its JSON name follows the serializer's
        /// default naming.
        /// </summary>
        public List<string> PossibleAuthorizationModes { get; set; }
    }
}
