/*
 * Describes the ASM sync profile provider under the asmDataProvider contract name. It has no
 * customizations of its own, and its connection settings come from the first entry that the
 * reference SIS supports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Shared.Resource.SISInventory.Models;

// ReSharper disable once InconsistentNaming

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Defines the ASM provider
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "asmDataProvider")]
    public class AsmDataProvider : SynchronizationDataProvider
    {
        public override SynchronizationCustomizationsBase CustomizationsInternal
        {
            get => null; 
            set => throw new System.NotImplementedException();
        }

        /// <summary>
        /// First throws on an empty SupportedConnectionSettings list and ArgumentNullException on a
        /// null one, so the SIS given here must have HasSupportedConnectionSettings true.
        /// </summary>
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
