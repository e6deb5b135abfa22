/*
 * Describes the CSV cleanup sync profile provider. New instances get customizations whose section
 * display names may not be updated, and these are exposed through the base CustomizationsInternal
 * property. Connection settings are taken from the first entry the reference SIS supports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Shared.Resource.SISInventory.Models;

namespace Shared.Resource.ProfileManagement
{
    ///<summary>
    /// Defines the created sync profile type
    ///</summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "CSVCleanupDataProvider")]
    public class CSVCleanupDataProvider : SynchronizationDataProvider
    {
        /// <summary>
        /// The section flag is switched off here so that a newly built provider never renames
        /// sections unless a caller turns it back on.
        /// </summary>
        public CSVCleanupDataProvider()
        {
            this.Customizations = new SynchronizationCustomizations();
            this.Customizations.SectionInternal.AllowDisplayNameUpdate = false;
        }
        
        /// <summary>
        /// Gets or sets the tenant customizations that define what sound synchronization should be executed. 
        /// </summary>
        [DataMember]
        public new SynchronizationCustomizations Customizations { get; set; }

        /// <summary>
        /// Bridges the base-typed property to the typed Customizations. Assigning a customizations
        /// object of any other derived type stores null, because the as cast fails quietly.
        /// </summary>
        public override SynchronizationCustomizationsBase CustomizationsInternal
        {
            get => this.Customizations;
            set => this.Customizations = value as SynchronizationCustomizations;
        }

        /// <summary>
        /// This has no DataMember attribute, so serializers that honour the DataContract opt-in
        /// leave it out.
        /// </summary>
        public long? MultiplexerTeamArchiveThreadLimit { get; set; }

        public override SyncConnectionSettingsResource GetConnectionSettings(SIS referenceSis)
        {
            return referenceSis.SupportedConnectionSettings.First().Clone();
        }

        public override IEnumerable<AuthenticationSecretResource> GetAuthenticationSecrets()
        {
            throw new System.NotImplementedException();
        }
    }
}
