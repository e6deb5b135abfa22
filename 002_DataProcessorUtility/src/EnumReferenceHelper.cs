using Shared.Resource.SISInventory.Models;
using Shared.Resource.Validation.Enums;
using Shared.Utility.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataProcessor.Utility
{
    /// <summary>
    /// Helper method class to get all the enums based on entity definitions and property name.
    /// </summary>
    public static class EnumReferenceHelper
    {
        /// <summary>
        /// This method is used to get the EnumValidationMapping for the entity.
        /// </summary>
        /// <param name="entityDefinition">The Entity Definition.</param>
        /// <returns>The Dictionary containing property to set of all allowed values.</returns>
        public static Dictionary<string, HashSet<string>> GetEnumValidationMappingForEntity(EntityDefinition entityDefinition)
        {
            var mapping = new Dictionary<string, HashSet<string>>();

            foreach (var fieldResourceObj in entityDefinition.EntityProperties.Where(fieldResource => fieldResource.ReferenceValueConstraint))
            {
                var enumType = GetReferenceEnumTypeForProperty(entityDefinition.Name, fieldResourceObj?.Name);
                if (enumType != null)
                {
                    mapping.Add(fieldResourceObj.Name, GetAllAcceptedValues(enumType));
                }
            }

            return mapping;
        }

        /// <summary>
        /// This method is used to get the EnumNormalizationMapping for the entity.
        /// </summary>
        /// <param name="entityDefinition">The Entity Definition.</param>
        /// <returns>The Dictionary containing property to set of all allowed values.</returns>
        public static Dictionary<string, Dictionary<string, string>> GetEnumNormalizationMappingForEntity(EntityDefinition entityDefinition)
        {
            var mapping = new Dictionary<string, Dictionary<string, string>>();

            foreach (var fieldResourceObj in entityDefinition.EntityProperties.Where(fieldResource => fieldResource.ReferenceValueConstraint))
            {
                var enumType = GetReferenceEnumTypeForProperty(entityDefinition.Name, fieldResourceObj?.Name);
                if (enumType != null)
                {
                    mapping.Add(fieldResourceObj.Name, GetAcceptedValueToNameMapping(enumType));
                }
            }

            return mapping;
        }

        /// <summary>
        /// This method is used to get the enum type for the property of for the particular entity.
        /// </summary>
        /// <param name="entityName">The entity name.</param>
        /// <param name="propertyName">The property name in the entity.</param>
        /// <returns>The enum type based on entity name and property name.</returns>
        public static Type GetReferenceEnumTypeForProperty(string entityName, string propertyName)
        {
            if (string.IsNullOrWhiteSpace(entityName) || string.IsNullOrWhiteSpace(propertyName))
            {
                return null;
            }

            if (entityName.Equals("Org", StringComparison.OrdinalIgnoreCase) && propertyName.Equals("type", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(RefOrgType);
            }

            if ((entityName.Equals("SourceUser", StringComparison.OrdinalIgnoreCase) || entityName.Equals("Roles", StringComparison.OrdinalIgnoreCase))
                && propertyName.Equals("role", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(RefUserPrimaryRole);
            }

            if (entityName.Equals("Enrollment", StringComparison.OrdinalIgnoreCase)
                && propertyName.Equals("role", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(RefEnrollmentRole);
            }

            if ((
                entityName.Equals("SourceUser", StringComparison.OrdinalIgnoreCase)
                || entityName.Equals("Course", StringComparison.OrdinalIgnoreCase)
                || entityName.Equals("Roles", StringComparison.OrdinalIgnoreCase)
                || entityName.Equals("Courses", StringComparison.OrdinalIgnoreCase)
                ) && propertyName.Equals("grade", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(RefGradeLevel);
            }

            if (entityName.Equals("GuardianRelationship", StringComparison.OrdinalIgnoreCase) && (
                propertyName.Equals("role", StringComparison.OrdinalIgnoreCase) ||
                propertyName.Equals("relationshipRole", StringComparison.OrdinalIgnoreCase)))
            {
                return typeof(RefGuardianRole);
            }

            return null;
        }

        /// <summary>
        /// This method is used to get the Enum names from the Enum type.
        /// This will be case insensitive.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <returns>The possible values.</returns>
        public static HashSet<string> GetEnumNames(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type enumType is not a valid Enum");
            }

            return new HashSet<string>(Enum.GetValues(enumType).OfType<Enum>().ToList().Select(value => EnumHelper.DisplayName(value)), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This method is used to get the Enum names from the Enum type.
        /// This will be case insensitive.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <returns>The possible values.</returns>
        public static HashSet<string> GetAllAcceptedValues(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type enumType is not a valid Enum");
            }

            return new HashSet<string>(Enum.GetValues(enumType).OfType<Enum>().ToList().SelectMany(value => EnumHelper.AllAllowedValues(value)), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Maps the allowed values to Name for a given Enum type.
        /// </summary>
        /// <param name="enumType">The enum type for which mapping needs to be created.</param>
        /// <returns>Mapping.</returns>
        public static Dictionary<string, string> GetAcceptedValueToNameMapping(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type enumType is not a valid Enum");
            }

            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var value in Enum.GetValues(enumType).OfType<Enum>())
            {
                foreach (var allowedValue in EnumHelper.AllAllowedValues(value))
                {
                    map.Add(allowedValue, EnumHelper.DisplayName(value));
                }
            }

            return map;
        }
    }
}
