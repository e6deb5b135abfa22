/*
 * Connection settings for the OAuth 2 authorization-code flow. It adds a required server URL and a
 * required refresh token to the inherited client id and secret. The JSON converter picks this type
 * when the type string contains its class name.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Shared.Core.Logging;

namespace Shared.Resource.ProfileManagement
{
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "SynchronizationOAuth2AuthorizationCodeConnectionSettings")]
    public class SynchronizationOAuth2AuthorizationCodeConnectionSettings : SynchronizationConnectionSettings
    {
        [DataMember]
        [Required]
        public string ServerUrl { get; set; }

        [DataMember]
        [PiiData]
        [Required]
        public string RefreshToken { get; set; }
    }
}
