namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Property mapping model.
    /// </summary>
    public class PropertyMapping
    {
        /// <summary>
        /// Gets or Sets the Source value.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets or Sets the target property.
        /// </summary>
        public string TargetProperty { get; set; }

        /// <summary>
        /// Gets or Sets whether property is a joining property.
        /// </summary>
        public bool IsJoiningProperty { get; set; }

        /// <summary>
        /// Gets or Sets whether the source is an expression.
        /// </summary>
        public bool IsExpression { get; set; }

        /// <summary>
        /// Gets or Sets the reference information of the source.
        /// </summary>
        public PropertyMappingReference Reference { get; set; }

        /// <summary>
        /// Gets or sets the default value of mapped property in case source is not detected.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets FlowType. This represents the flow direction of a mapped property.
        /// </summary>
        public EntryPropertyFlowType FlowType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether and how to expand the complex property.
        /// </summary>
        public bool DisableMultipleTargetRowGeneration { get; set; }
    }
}
