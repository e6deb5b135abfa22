using System.Collections.Generic;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// The reference rules of one source entity.
    /// </summary>
    public class ReferenceMapping
    {
        /// <summary>
        /// Gets or sets the source entity name.
        /// </summary>
        public string SourceEntity { get; set; }

        /// <summary>
        /// Gets or sets the reference rules of the source entity.
        /// </summary>
        public List<ReferenceMappingRule> ReferenceMappingRules { get; set; }
    }
}
