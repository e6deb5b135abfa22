using System.Collections.Generic;
using System.Runtime.Serialization;
using Shared.Resource.SISInventory.Models;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Defines the data provider of a sync profile: where its data comes from and how to connect to it.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationDataProvider")]
    public abstract class SynchronizationDataProvider
    {
        /// <summary>
        /// Gets or sets the customizations of the provider, whatever their concrete type.
        /// </summary>
        public abstract SynchronizationCustomizationsBase CustomizationsInternal { get; set; }

        /// <summary>
        /// Gets the connection settings of the provider, based on the settings the SIS supports.
        /// </summary>
        /// <param name="referenceSis">The SIS the profile synchronizes from.</param>
        /// <returns>The connection settings.</returns>
        public abstract SyncConnectionSettingsResource GetConnectionSettings(SIS referenceSis);

        /// <summary>
        /// Gets the authentication secrets of the provider.
        /// </summary>
        /// <returns>The authentication secrets.</returns>
        public abstract IEnumerable<AuthenticationSecretResource> GetAuthenticationSecrets();
    }
}
