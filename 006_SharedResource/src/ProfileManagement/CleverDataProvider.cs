/*
 * Describes the Clever sync profile provider. It holds a district token, a district id and name,
 * and the required school ids. To build connection settings, it clones the reference SIS's first
 * supported settings and writes the district id and token into the embedded secrets. It finds
 * those secrets by the same display names that GetAuthenticationSecrets uses.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Shared.Core.Logging;
using Shared.Resource.SISInventory.Models;

namespace Shared.Resource.ProfileManagement
{
    ///<summary>
    /// Defines the created sync profile type
    ///</summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "cleverDataProvider")]
    public class CleverDataProvider : SynchronizationDataProvider
    {
        [DataMember]
        [AuditIgnore]
        public string Token { get; set; }

        [DataMember]
        [PiiData]
        public string DistrictId { get; set; }

        [DataMember]
        [PiiData]
        public string DistrictName { get; set; }

        /// <summary>
        /// Marked Required, so validation based on data annotations rejects a provider whose list
        /// is null.
        /// </summary>
        [DataMember]
        [PiiData]
        [Required]
        public IEnumerable<string> SchoolsIds { get; set; }

        /// <summary>
        /// Gets or sets the tenant customizations that define what sound synchronization should be executed.
        /// </summary>
        [DataMember]
        public new SynchronizationCustomizations Customizations { get; set; }

        public override SynchronizationCustomizationsBase CustomizationsInternal
        {
            get => this.Customizations;
            set => this.Customizations = value as SynchronizationCustomizations;
        }

        /// <summary>
        /// Single throws if the cloned settings have no secret named "district id" or "district
        /// token", or more than one, so the SIS's first connection settings must carry each name
        /// exactly once. The names are compared case-insensitively, so "District ID" also matches.
        /// </summary>
        public override SyncConnectionSettingsResource GetConnectionSettings(SIS referenceSis)
        {
            SyncConnectionSettingsResource oAuth2ClientCredentialsConnectionSettings = referenceSis.SupportedConnectionSettings.First().Clone();
            // The id and token are written onto the object returned by Clone, and the SIS's own
            // list is never edited directly here.
            oAuth2ClientCredentialsConnectionSettings.Embedded.AuthenticationSecrets.Single(secret => secret.SecretDisplayName.Equals("district id", System.StringComparison.OrdinalIgnoreCase)).SecretValue = this.DistrictId;
            oAuth2ClientCredentialsConnectionSettings.Embedded.AuthenticationSecrets.Single(secret => secret.SecretDisplayName.Equals("district token", System.StringComparison.OrdinalIgnoreCase)).SecretValue = this.Token;

            return oAuth2ClientCredentialsConnectionSettings;
        }

        /// <summary>
        /// Produces the same two names that GetConnectionSettings looks up, in the order id then
        /// token, and gives both the HiddenSecret kind as a string. Null property values pass
        /// through unchanged.
        /// </summary>
        public override IEnumerable<AuthenticationSecretResource> GetAuthenticationSecrets()
        {
            ICollection<AuthenticationSecretResource> secretCollection = new Collection<AuthenticationSecretResource>();
            var districtIdSecret = new AuthenticationSecretResource
            {
                SecretDisplayName = "district id",
                SecretKind = AuthSettingType.HiddenSecret.ToString(),
                SecretValue = this.DistrictId
            };
            var districtTokenSecret = new AuthenticationSecretResource
            {
                SecretDisplayName = "district token",
                SecretKind = AuthSettingType.HiddenSecret.ToString(),
                SecretValue = this.Token
            };

            secretCollection.Add(districtIdSecret);
            secretCollection.Add(districtTokenSecret);

            return secretCollection;
        }
    }
}
