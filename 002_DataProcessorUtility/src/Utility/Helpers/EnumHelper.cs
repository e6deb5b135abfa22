using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Shared.Resource.Validation;

namespace Shared.Utility.Helpers
{
    /// <summary>
    /// Helper methods for reading the names and allowed values of enum members.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the display name of an enum value: the name of its <see cref="DisplayAttribute"/>, or else the member name.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>The display name.</returns>
        public static string DisplayName(Enum value)
        {
            var displayAttribute = GetField(value)?.GetCustomAttribute<DisplayAttribute>();

            return displayAttribute?.GetName() ?? value.ToString();
        }

        /// <summary>
        /// Gets all values allowed for an enum value: its display name and the values of its <see cref="AdditionalAllowedValuesAttribute"/>, without duplicates ignoring case.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>The allowed values.</returns>
        public static List<string> AllAllowedValues(Enum value)
        {
            var allowedValues = new List<string> { DisplayName(value) };
            var additionalValues = GetField(value)?.GetCustomAttribute<AdditionalAllowedValuesAttribute>()?.Values;

            if (!string.IsNullOrWhiteSpace(additionalValues))
            {
                allowedValues.AddRange(additionalValues.Split(',').Select(additionalValue => additionalValue.Trim()));
            }

            return allowedValues.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// Gets the field that declares an enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>The field, or null when the value is not a declared member.</returns>
        private static FieldInfo GetField(Enum value)
        {
            return value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
        }
    }
}
