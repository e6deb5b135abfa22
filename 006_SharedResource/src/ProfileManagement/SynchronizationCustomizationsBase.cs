using System.Runtime.Serialization;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Defines the tenant customizations of what a synchronization does.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "synchronizationCustomizationsBase")]
    public abstract class SynchronizationCustomizationsBase
    {
        /// <summary>
        /// Gets or sets the customizations of sections.
        /// </summary>
        [DataMember]
        public SectionCustomizations SectionInternal { get; set; } = new SectionCustomizations();
    }
}
