using Newtonsoft.Json;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SISInventory.Models.Extraction;
using System;
using System.Collections.Generic;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A synchronization schema: the entity definitions and the mappings between them.
    /// </summary>
    public class SyncSchemaResource : Resource
    {
        /// <summary>
        /// The name expected on a SyncSchema.
        /// </summary>
        public const string RelName = "SyncSchema";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the schema version.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.VersionConverter))]
        public Version SchemaVersion { get; set; }

        /// <summary>
        /// Gets or sets the search tags.
        /// </summary>
        public SchemaSearchTags SearchTags { get; set; } = new SchemaSearchTags() { ResourceType = SISInventoryResourceType.SyncSchema };

        /// <summary>
        /// Gets or sets the entity definitions.
        /// </summary>
        public List<EntityDefinition> SchemaDefinition { get; set; }

        /// <summary>
        /// Gets or sets the entity mappings.
        /// </summary>
        public List<EntityMapping> Mappings { get; set; }

        /// <summary>
        /// Gets or sets the file extractor definition.
        /// </summary>
        public FileExtractorDefinition FileExtractorDefinition { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of rows per file.
        /// </summary>
        public int MaxRowsPerFile { get; set; }
    }
}
