using System.Runtime.Serialization;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Defines the tenant customizations of a data provider.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationCustomizations")]
    public class SynchronizationCustomizations : SynchronizationCustomizationsBase
    {
    }
}
