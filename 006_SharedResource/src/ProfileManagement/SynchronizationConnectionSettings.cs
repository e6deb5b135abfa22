using System.Runtime.Serialization;
using Shared.Core.Logging;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Settings to define connection settings in sync profile.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationConnectionSettings")]
    public abstract class SynchronizationConnectionSettings
    {
        /// <summary>
        /// Gets or sets the client identifier to use for OAuth authentication.
        /// </summary>
        [DataMember]
        [PiiData]
        public string ClientId { get; set; }
        
        /// <summary>
        /// Gets or sets the client secret to use for OAuth authentication.
        /// </summary>
        [DataMember]
        [PiiData]
        public string ClientSecret { get; set; }
    }
}
