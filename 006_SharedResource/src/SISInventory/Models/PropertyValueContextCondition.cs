namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Defines a condition a value of a property must satisfy.
    /// </summary>
    public class PropertyValueContextCondition
    {
        /// <summary>
        /// Gets or sets the property name against which operation needs to be applied.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the operation to apply against a given property.
        /// </summary>
        public ConditionalOperator Operation { get; set; }

        /// <summary>
        /// Gets or sets the value to match the property against.
        /// </summary>
        public string Value { get; set; }
    }
}
