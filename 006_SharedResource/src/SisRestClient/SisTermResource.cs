using Shared.Core.Logging;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines a SIS Term.
    /// </summary>
    public class SisTermResource : Resource
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "SisTerm";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or sets the Term identifier.
        /// </summary>
        [PiiData]
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        [PiiData]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the school year.
        /// </summary>
        public string SchoolYear { get; set; }

        /// <summary>
        ///     Gets or sets the start date.
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        ///     Gets or sets the end date.
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        ///     Gets or sets the Term Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this SIS Term should be selected for sync.
        /// </summary>
        public bool SelectedForSync { get; set; }
    }
}
