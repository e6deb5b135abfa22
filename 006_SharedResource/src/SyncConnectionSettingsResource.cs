using System;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using Newtonsoft.Json.Converters;
using Shared.Core.Logging;
using Shared.Resource.SISService;

namespace Shared.Resource
{
    /// <summary>
    /// The connection settings resource
    /// </summary>
    public class SyncConnectionSettingsResource : Resource<SyncConnectionSettingsResource.MyEmbedded, Links>
    {
        /// <summary>
        /// The Rel name.
        /// </summary>
        public const string RelName = "SyncConnectionSettings";

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Gets or sets the sync option chosen for the profile
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SyncOption SyncOption { get; set; }

        /// <summary>
        /// Gets or sets the authentication method
        /// </summary>
        public string AuthenticationMethod { get; set; }

        /// <summary>
        /// Gets or sets the storage account name
        /// </summary>
        public string StorageAccountName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the settings are included in preview
        /// </summary>
        public bool IsIncludedInPreview { get; set; }

        /// <summary>
        /// Gets the URL that gives the ability to write to the specified containers
        /// </summary>
        public string StorageAccessUrl { get; set; }

        /// <summary>
        /// Gets a value indicating whether the connection settings needed to be provisioned
        /// </summary>
        public bool IsProvisioningNeeded { get; set; }

        /// <summary>
        /// Gets the time of request to provision storage
        /// </summary>
        public DateTimeOffset TimeOfProvisioningRequest { get; set; }

        /// <summary>
        /// Gets Types Supported as DataSources by SDS
        /// </summary>
        public DataSourceType DataSource { get; set; }

        /// <summary>
        /// Clone the Sync Connection Setting Resource, copying its authentication secrets.
        /// </summary>
        /// <returns></returns>
        public SyncConnectionSettingsResource Clone()
        {
            var clone = new SyncConnectionSettingsResource
            {
                SyncOption = this.SyncOption,
                AuthenticationMethod = this.AuthenticationMethod,
                IsProvisioningNeeded = IsProvisioningNeeded,
                StorageAccountName = StorageAccountName,
                StorageAccessUrl = StorageAccessUrl,
                TimeOfProvisioningRequest = TimeOfProvisioningRequest,
                DataSource = DataSource,
                IsIncludedInPreview = IsIncludedInPreview
            };

            if (Embedded.HasAuthenticationSecrets)
            {
                clone.Embedded.AuthenticationSecrets = new Collection<AuthenticationSecretResource>();

                foreach (var secret in this.Embedded.AuthenticationSecrets)
                {
                    clone.Embedded.AuthenticationSecrets.Add(new AuthenticationSecretResource
                    {
                        SecretKind = secret.SecretKind,
                        SecretValue = secret.SecretValue,
                        SecretDisplayName = secret.SecretDisplayName
                    });
                }
            }

            return clone;
        }

        /// <summary>
        /// Represents a container for the embedded collections
        /// </summary>
        [AuditIgnore]
        public class MyEmbedded
        {
            [JsonProperty("AuthenticationSecrets")]
            private Collection<AuthenticationSecretResource> authenticationSecrets;

            [JsonProperty("SupportedProviderSettings")]
            private Collection<ProviderSpecificConnectionSettings> supportedProviderSettings;

            /// <summary>
            /// Gets the authentication secrets
            /// </summary>
            [JsonIgnore]
            public Collection<AuthenticationSecretResource> AuthenticationSecrets
            {
                get
                {
                    if (this.authenticationSecrets == null)
                    {
                        this.authenticationSecrets = new Collection<AuthenticationSecretResource>();
                    }

                    return this.authenticationSecrets;
                }

                set
                {
                    this.authenticationSecrets = value;
                }
            }

            /// <summary>
            /// Gets the list of supported provider specific connection settings
            /// </summary>
            [JsonIgnore]
            public Collection<ProviderSpecificConnectionSettings> SupportedProviderSettings
            {
                get
                {
                    if (this.supportedProviderSettings == null)
                    {
                        this.supportedProviderSettings = new Collection<ProviderSpecificConnectionSettings>();
                    }

                    return this.supportedProviderSettings;
                }

                set
                {
                    this.supportedProviderSettings = value;
                }
            }

            /// <summary>
            /// Gets a value indicating whether authentication secrets are present
            /// </summary>
            [JsonIgnore]
            public bool HasAuthenticationSecrets => this.authenticationSecrets != null;

            /// <summary>
            /// Finds the secret that has matching name and kind
            /// </summary>
            /// <param name="secretName">The secret name to match</param>
            /// <param name="secretKind">The secret kind to match</param>
            /// <returns>The secret value or null if no secret is found</returns>
            public string FindSecret(string secretName, string secretKind)
            {
                foreach (var authenticationSecret in AuthenticationSecrets)
                {
                    if (authenticationSecret.SecretDisplayName.Equals(secretName, StringComparison.OrdinalIgnoreCase) && authenticationSecret.SecretKind.Equals(secretKind, StringComparison.OrdinalIgnoreCase))
                    {
                        return authenticationSecret.SecretValue.ToString();
                    }
                }

                return null;
            }
        }
    }
}
