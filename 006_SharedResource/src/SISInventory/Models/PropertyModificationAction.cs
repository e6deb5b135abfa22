namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Defines how a property should be modified during evaluation.
    /// </summary>
    public class PropertyModificationAction
    {
        /// <summary>
        /// Gets or sets the action to execute on a property when criteria of <see cref="Condition"/> is met during evaluation.
        /// </summary>
        public EntryPropertyModificationType ModificationType { get; set; }

        /// <summary>
        /// Gets or sets the criteria that needs to be met in order to execute <see cref="ModificationType"/> operation on property.
        /// </summary>
        public PropertyValueContextCondition Condition { get; set; }
    }
}
