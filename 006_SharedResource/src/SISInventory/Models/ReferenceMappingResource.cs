using Newtonsoft.Json;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Reference mapping model.
    /// </summary>
    public class ReferenceMappingResource
    {
        /// <summary>
        /// Gets or sets the search tags dictionary.
        /// </summary>
        public SchemaSearchTags SearchTags { get; set; } = new SchemaSearchTags() { ResourceType = SISInventoryResourceType.ReferenceMapping };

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
        /// Gets or sets the reference mappings.
        /// </summary>
        public List<ReferenceMapping> ReferenceMappings { get; set; }
    }
}
