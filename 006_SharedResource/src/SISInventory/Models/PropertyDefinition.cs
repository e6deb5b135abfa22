using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Entity property definition model.
    /// </summary>
    public class PropertyDefinition
    {
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets data type.
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// Gets or sets FlowType. This represents the flow direction of a property.
        /// </summary>
        [Obsolete("Use FlowType on PropertyMapping")]
        [JsonConverter(typeof(StringEnumConverter))]
        public EntryPropertyFlowType FlowType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PropertyDefinition"/> is anchor.
        /// </summary>
        public bool IsAnchor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property is actually a composite property.
        /// </summary>
        public bool IsCollection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property is enabled.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PropertyDefinition"/> is unique.
        /// </summary>
        public bool IsUnique { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property is required.
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets the validation regex.
        /// </summary>
        public string ValidationRegex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property should validate against American Name Characters.
        /// </summary>
        public bool SpecialCharacterConstraint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how the parser should deal with the values under the column that this instance defines.
        /// This should be one of the constants defined in <see cref="PropertyValidationBehavior"/>.
        /// </summary>
        public string ValidationBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this property has sub-properties.
        /// </summary>
        public bool IsComplex { get; set; }

        /// <summary>
        /// Gets or sets default value of this property if not detected in input source.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the action applied to this property if condition is met.
        /// </summary>
        public PropertyModificationAction Action { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property has date time value constraint.
        /// </summary>
        public bool DateValidation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property has a reference value constraint.
        /// </summary>
        public bool ReferenceValueConstraint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property can have empty value.
        /// </summary>
        public bool EmptyValueSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property has phone number value constraint.
        /// </summary>
        public bool PhoneNumberValidation { get; set; }

        /// <summary>
        /// Determines whether the specified property should be validated.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>True if the specified property should be validated; otherwise false.</returns>
        public static bool ShouldRunHeaderValidation(PropertyDefinition property)
        {
            return property.IsEnabled
                && string.IsNullOrWhiteSpace(property.DefaultValue)
                && !property.IsComplex;
        }

        /// <summary>
        /// Determines whether the specified property data should be validated.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>True if the specified property data should be validated; otherwise false.</returns>
        public static bool ShouldRunDataValidation(PropertyDefinition property)
        {
            return PropertyDefinition.ShouldRunHeaderValidation(property)
                && !property.EmptyValueSupported;
        }

        /// <summary>
        /// Determines whether the specified property should be validated for generating data validation errors.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>True if ShouldGenerateDataValidationError is true for property; otherwise false.</returns>
        public static bool ShouldGenerateDataValidationError(PropertyDefinition property)
        {
            return property.IsRequired
                && string.IsNullOrWhiteSpace(property.DefaultValue)
                && !property.IsComplex
                && !property.EmptyValueSupported;
        }
    }
}
