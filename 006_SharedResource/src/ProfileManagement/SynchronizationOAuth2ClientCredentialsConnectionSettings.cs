using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// <inheritdoc/>
    /// OAuth 2.0 client credential settings.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationOAuth2ClientCredentialsConnectionSettings")]
    public class SynchronizationOAuth2ClientCredentialsConnectionSettings : SynchronizationConnectionSettings
    {
        /// <summary>
        /// Gets or sets the token endpoint for OAuth 2.0 authentication.
        /// </summary>
        [DataMember]
        [Required]
        public string TokenUrl { get; set; }

        /// <summary>
        /// Gets or sets the scope to use in the context access token, in case of OAuth 2.0 authentication.
        /// </summary>
        [DataMember]
        public string Scope { get; set; }
    }
}
