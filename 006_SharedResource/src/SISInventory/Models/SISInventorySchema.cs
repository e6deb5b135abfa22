using Newtonsoft.Json;
using Shared.Resource.SISInventory.Models.Extraction;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Entity definition model.
    /// </summary>
    public class EntityDefinition
    {
        /// <summary>
        /// Extended attributes Entity name.
        /// </summary>
        public const string UserExtendedAttributesEntityName = "MSODSUserExtendedAttributes";

        /// <summary>
        /// Extended attributes Entity name.
        /// </summary>
        public const string GroupExtendedAttributesEntityName = "MSODSGroupExtendedAttributes";

        /// <summary>
        /// Extended attributes Entity name.
        /// </summary>
        public const string ExtendedAttributesEntityName = "MSODSExtendedAttributes";

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the entity properties.
        /// </summary>
        public List<PropertyDefinition> EntityProperties { get; set; }

        /// <summary>
        /// Gets or sets the flow types.
        /// </summary>
        /// <value>The flow types.</value>
        public string FlowTypes { get; set; }
    }

    /// <summary>
    /// Defines an entity mapping.
    /// </summary>
    public class EntityMapping
    {
        private const char NamespaceDelimiter = '.';

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityMapping"/> class.
        /// </summary>
        public EntityMapping()
        {
            IsEnabled = true;
        }

        /// <summary>
        /// Gets or sets the Priority needed to run this mapping.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the mapping name.
        /// </summary>
        public string MappingName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connector data storage required.
        /// </summary>
        public bool ConnectorDataStorageRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mapping should be ignored in preview run.
        /// </summary>
        public bool IgnoreInPreviewRun { get; set; }

        /// <summary>
        /// Gets or sets the source entity type.
        /// </summary>
        public string SourceEntityType { get; set; }

        /// <summary>
        /// Gets the shortened source entity type excluding the namespace.
        /// </summary>
        [JsonIgnore]
        public string SourceEntityTypeShortName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SourceEntityType))
                {
                    return string.Empty;
                }

                return SourceEntityType
                    .Split(NamespaceDelimiter)
                    .LastOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets the target entity type.
        /// </summary>
        public string TargetEntityType { get; set; }

        /// <summary>
        /// Gets the shortened target entity type excluding the namespace.
        /// </summary>
        [JsonIgnore]
        public string TargetEntityTypeShortName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(TargetEntityType))
                {
                    return string.Empty;
                }

                return TargetEntityType
                    .Split(NamespaceDelimiter)
                    .LastOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public Guid Identifier { get; set; }

        /// <summary>
        /// Gets or Sets mappings.
        /// </summary>
        public List<PropertyMapping> Mappings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default reference value resolver.
        /// </summary>
        /// <value>
        /// <c>true</c> if use the default reference value resolver; otherwise, <c>false</c>.
        /// </value>
        public bool UseDefaultReferenceResolver { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public PropertyValueContextCondition Filter { get; set; }

        /// <summary>
        /// Gets or sets the mapping group identifier.
        /// </summary>
        public string MappingGroupIdentifier { get; set; }
    }
}
