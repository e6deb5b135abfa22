using System.Runtime.Serialization;

namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// Defines how a synchronization treats sections.
    /// </summary>
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "sectionCustomizations")]
    public class SectionCustomizations
    {
        /// <summary>
        /// Gets or sets a value indicating whether a synchronization may update the display name of a section.
        /// </summary>
        [DataMember]
        public bool AllowDisplayNameUpdate { get; set; } = true;
    }
}
