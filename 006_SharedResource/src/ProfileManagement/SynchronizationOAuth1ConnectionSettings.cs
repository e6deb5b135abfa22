/*
 * Connection settings for OAuth 1. This type adds nothing to the inherited client id and secret.
 */
using System.Runtime.Serialization;

namespace Shared.Resource.ProfileManagement
{
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationOAuth1ConnectionSettings")]
    // ReSharper disable once InconsistentNaming
    public class SynchronizationOAuth1ConnectionSettings : SynchronizationConnectionSettings
    {
    }
}
