using Shared.Core.Logging;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents a school from a SIS API perspective.
    /// </summary>
    public class SisSchoolResource : Resource
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "SisSchool";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or sets the School identifier.
        /// </summary>
        [PiiData]
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets the school name.
        /// </summary>
        [PiiData]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this sis school should be selected for sync.
        /// </summary>
        public bool SelectedForSync { get; set; }
    }
}
