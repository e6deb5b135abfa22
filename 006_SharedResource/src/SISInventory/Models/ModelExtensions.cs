using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Shared.Resource.SISInventory.Models.Extraction;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Defines extensions for the models.
    /// </summary>
    public static class ModelExtensions
    {
        #region Sync fields
        /// <summary>
        /// Converts an object into an object that represents a sync source field resource.
        /// </summary>
        /// <param name="property">The property of the schema</param>
        /// <param name="entityName">Represents the entity this property is a part of</param>
        /// <returns>An object representing a field.</returns>
        public static SyncFieldResource ToSyncFieldResource(this PropertyDefinition property, string entityName)
        {
            return new SyncFieldResource
            {
                FieldId = $"{entityName}-{property.Name}".Replace(" ", string.Empty),
                DisplayName = property.Name,
                ObjectGroup = entityName,
                SyncEnabled = property.IsEnabled,
                SyncRequired = property.IsRequired,
                ValidationRegex = property.ValidationRegex,
            };
        }

        /// <summary>
        /// Converts a list of entities to a sync field list resource.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <returns>A sync field list resource with the fields populated.</returns>
        public static SyncFieldListingResource ToSyncFieldListingResource(this List<EntityDefinition> schema)
        {
            var syncFields = new List<SyncFieldResource>();
            var groups = new List<SyncObjectGroupResource>();

            syncFields.AddRange(schema
                .Where(entity => entity.Name != EntityDefinition.ExtendedAttributesEntityName
                    && entity.Name != EntityDefinition.UserExtendedAttributesEntityName
                    && entity.Name != EntityDefinition.GroupExtendedAttributesEntityName)
                .SelectMany(entity => entity.EntityProperties
                    .Select(prop => prop.ToSyncFieldResource(entity.Name))));

            return new SyncFieldListingResource
            {
                Embedded =
                {
                    SyncFields = new Collection<SyncFieldResource>(syncFields),
                    SyncObjectGroups = new Collection<SyncObjectGroupResource>(groups),
                }
            };
        }

        /// <summary>
        /// Submits the extractor specific properties based on the extractor type.
        /// </summary>
        /// <returns>Dictionary.</returns>
        public static Dictionary<string, string> DefaultExtractorSpecificProperties(this Models.Extraction.ExtractorType extractorType)
        {
            switch (extractorType)
            {
                case Models.Extraction.ExtractorType.DelimitedDataExtractor:
                    return DefaultDelimitedExtractorProperties.Value;
                case Models.Extraction.ExtractorType.XmlDataExtractor:
                    throw new NotSupportedException("getting default properties is not supported for XML extractor types");
                default:
                    throw new ArgumentException("Could not determine default properties for extractor type" + extractorType.ToString());
            }
        }

        private static readonly Lazy<Dictionary<string, string>> DefaultDelimitedExtractorProperties = new Lazy<Dictionary<string, string>>(() => new Dictionary<string, string>
            {
                { "Delimiter", "\t" },
                { "HasHeader", "true" },
            });
        #endregion

        #region MediaInfo
        /// <summary>
        /// To the media information.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <returns>List&lt;ExtractableEntityMediaInfo&gt;.</returns>
        public static List<ExtractableEntityMediaInfo> ToCSVMediaInfo(this List<EntityDefinition> schema)
        {
            var extractableEntities = schema
                .Where(entity =>
                    entity.Name != EntityDefinition.ExtendedAttributesEntityName
                    && entity.Name != EntityDefinition.UserExtendedAttributesEntityName
                    && entity.Name != EntityDefinition.GroupExtendedAttributesEntityName)
                .Select(entity =>
                {
                    return new ExtractableEntityMediaInfo
                    {
                        EntityDefinition = new ExtractableEntityDefinition
                        {
                            EntityName = entity.Name,
                            EntityProperties = new List<object>()
                        },
                        ResourceAddress = string.Format(CultureInfo.CurrentCulture,
                        "{0}.csv", entity.Name).ToLower(CultureInfo.CurrentCulture),
                        ExtractorSpecificProperties =
                            Models.Extraction.ExtractorType
                            .DelimitedDataExtractor
                            .DefaultExtractorSpecificProperties()
                    };
                });

            return extractableEntities.ToList();
        }
        #endregion

        #region EntityDefinition Extensions

        /// <summary>
        /// Gets the names of the entities that contain a property matching the specified name.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The names of the entities having the specified property.</returns>
        public static IEnumerable<string> GetNamesOfEntitiesHavingProperty(this IEnumerable<EntityDefinition> entities, string propertyName)
        {
            return entities.Where(entity => entity.EntityProperties?.Where(prop => prop.Name == propertyName).Any() == true).Select(entity => entity.Name);
        }

        /// <summary>
        /// Gets all the entity properties matching a given name from a given list of entities.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>IEnumerable&lt;PropertyDefinition&gt;.</returns>
        public static IEnumerable<PropertyDefinition> GetEntityPropertiesFilteredByName(this IEnumerable<EntityDefinition> entities, string propertyName)
        {
            return entities.SelectMany(entity => entity.EntityProperties == null
                ? new List<PropertyDefinition>()
                : entity.EntityProperties.Where(prop => prop.Name == propertyName));
        }

        /// <summary>
        /// Disables all mappings except those with the specified names.
        /// </summary>
        /// <param name="mappings">The mappings.</param>
        /// <param name="except">The names of the mappings to leave unchanged.</param>
        public static void DisableAll(this IEnumerable<EntityMapping> mappings, IEnumerable<string> except = null)
        {
            foreach (EntityMapping mapping in mappings)
            {
                if (except == null
                    || !except.Contains(mapping.MappingName, StringComparer.OrdinalIgnoreCase))
                {
                    mapping.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified mappings is VNext (a.k.a v2.0) schema by looking for a VNext specific mapping.
        /// </summary>
        /// <param name="mappings">The mappings.</param>
        /// <returns>
        ///   <c>true</c> if the specified mappings is VNext schema; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasVNextSpecificMapping(this IEnumerable<EntityMapping> mappings)
        {
            return mappings
                .Any(mapping => mapping.MappingName.Equals("ExistingAADUserToUser", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Checks if the specified mapping exists and is enabled.
        /// </summary>
        /// <param name="mappings">The mappings.</param>
        /// <param name="mappingName">Name of the mapping.</param>
        /// <returns>true if enabled; false otherwise</returns>
        public static bool IsMappingEnabled(this IEnumerable<EntityMapping> mappings, string mappingName)
        {
            return mappings.FirstOrDefault(m => m.MappingName == mappingName && m.IsEnabled) != null;
        }

        /// <summary>
        /// Checks if the specified mappings exist and are enabled.
        /// </summary>
        /// <param name="mappings">The mappings to check.</param>
        /// <param name="mappingNames">The mapping names to check.</param>
        /// <returns>True if all the mappings are enabled; false otherwise</returns>
        public static bool AreMappingsEnabled(this IEnumerable<EntityMapping> mappings, IEnumerable<string> mappingNames)
        {
            var enabledMappings = mappings.Where(m => m.IsEnabled && mappingNames.Contains(m.MappingName, StringComparer.OrdinalIgnoreCase ));
            return mappingNames.Count() == enabledMappings.Count();
        }
        #endregion
    }
}
