using Shared.Resource.SISInventory.Models;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A rule that a property of the source entity references a property of another entity.
    /// </summary>
    public class ReferenceMappingRule
    {
        /// <summary>
        /// Gets or sets the source entity property holding the reference.
        /// </summary>
        public string JoiningProperty { get; set; }

        /// <summary>
        /// Gets or sets the referenced entity name.
        /// </summary>
        public string ReferenceEntity { get; set; }

        /// <summary>
        /// Gets or sets the referenced entity property.
        /// </summary>
        public string ReferenceProperty { get; set; }

        /// <summary>
        /// Gets or sets the file of the referenced entity, when it is not the entity name followed by .csv.
        /// </summary>
        public string ReferenceFileName { get; set; }

        /// <summary>
        /// Gets or sets the message type reported when the reference is not found, overriding the default.
        /// </summary>
        public string ValidationBehaviorOverride { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the joining property holds comma delimited references.
        /// </summary>
        public bool IsReferencePropertyCommaDelimited { get; set; }

        /// <summary>
        /// Gets or sets the constraint the referenced entities must meet.
        /// </summary>
        public ConditionalConstraint ConditionalConstraint { get; set; }
    }
}
