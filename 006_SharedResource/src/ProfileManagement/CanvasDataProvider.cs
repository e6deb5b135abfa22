/*
 * Describes the Canvas sync profile provider. It holds a required connection URL, a refresh token
 * and typed customizations. GetConnectionSettings clones the reference SIS's first supported
 * settings. GetAuthenticationSecrets turns the URL and token into display-named secret resources.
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
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "canvasDataProvider")]
    public class CanvasDataProvider : SynchronizationDataProvider
    {
        /// <summary>
        /// This value is also returned as the first secret, the one named "web access URL".
        /// </summary>
        [DataMember]
        [Required]
        public string ConnectionUrl { get; set; }

        [DataMember]
        [AuditIgnore]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Hides the inherited member of the same name. Code typed as the base class reaches this
        /// value through CustomizationsInternal.
        /// </summary>
        [DataMember]
        public new SynchronizationCustomizations Customizations { get; set; }

        /// <summary>
        /// Assigning a customizations object that is not a SynchronizationCustomizations stores
        /// null, because of the as cast.
        /// </summary>
        public override SynchronizationCustomizationsBase CustomizationsInternal
        {
            get => this.Customizations;
            set => this.Customizations = value as SynchronizationCustomizations;
        }

        public override SyncConnectionSettingsResource GetConnectionSettings(SIS referenceSis)
        {
            return referenceSis.SupportedConnectionSettings.First().Clone();
        }

        /// <summary>
        /// Returns exactly two secrets in a fixed order: first the URL with kind Text, then the
        /// refresh token with kind Password. The kinds are the enum member names as strings. Both
        /// values pass through as they are, including null.
        /// </summary>
        public override IEnumerable<AuthenticationSecretResource> GetAuthenticationSecrets()
        {
            ICollection<AuthenticationSecretResource> secretCollection = new Collection<AuthenticationSecretResource>();
            var webAccessSecret = new AuthenticationSecretResource
            {
                SecretDisplayName = "web access URL",
                SecretKind = AuthSettingType.Text.ToString(),
                SecretValue = this.ConnectionUrl
            };
            var refreshTokenSecret = new AuthenticationSecretResource
            {
                SecretDisplayName = "refresh token",
                SecretKind = AuthSettingType.Password.ToString(),
                SecretValue = this.RefreshToken
            };

            secretCollection.Add(webAccessSecret);
            secretCollection.Add(refreshTokenSecret);

            return secretCollection;
        }
    }
}
