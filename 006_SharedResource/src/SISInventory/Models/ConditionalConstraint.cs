using Newtonsoft.Json;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Value constraint for all the properties present on the Dependent Entity queried via property name.
    /// </summary>
    public class ConditionalConstraint
    {
        /// <summary>
        /// Gets or sets the most dependent entity property in the constraint chain.
        /// </summary>
        public string DependentEntityProperty { get; set; }

        /// <summary>
        /// Gets or sets a comma separated values the dependent entity property must have for filter validation.
        /// </summary>
        public string DependentEntityPropertyValues { get; set; }

        /// <summary>
        /// Gets or sets a comma separated values of other properties used in the filter.
        /// </summary>
        public string CoupledEntityProperties { get; set; }

        /// <summary>
        /// Gets or sets minimum numbers of items the dependent entity property must have for filter validation.
        /// </summary>
        /// <remarks>
        /// Used for generating composite properties when more dependent entity properties are used.
        /// If set to 0, no dependent entity property value is required for filter validation.
        /// see: <see cref="PropertyDefinition.ShouldRunDataValidation(PropertyDefinition)"/>
        /// </remarks>
        public int MinimumValuesRequired { get; set; } = 1;
    }
}
