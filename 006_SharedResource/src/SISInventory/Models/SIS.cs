/*
 * Describes an SIS definition document and a smaller identifier struct. The SIS document holds
 * schema, mapping, field listing, file or REST extractor definitions, and the connection settings
 * that providers clone. The Has* flags are computed, left out of JSON, and guard against nulls
 * before callers use the collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Core.Models;
using Shared.Resource.SISInventory.Models.Extraction;

namespace Shared.Resource.SISInventory.Models
{
    /// <summary>
    /// Implements ICachable. The JSON key "id" carries Id.
    /// </summary>
    public class SIS : ICachable
    {
        public const string CanonicalSISId = "canonical-csv-us-1";

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public SyncFieldListingResource FieldListingProjection { get; set; }

        public List<EntityMapping> Mapping { get; set; }

        public List<EntityDefinition> SchemaDefinition { get; set; }

        public FileExtractorDefinition ExtractorDefinition { get; set; }

        public RestExtractorDefinition RestExtractorDefinition { get; set; }

        public List<SyncConnectionSettingsResource> SupportedConnectionSettings { get; set; }

        public SchemaMappingConsolidationBehaviorType MappingConsolidationBehavior { get; set; }

        [JsonConverter(typeof(VersionConverter))]
        public Version SchemaVersion { get; set; }

        /// <summary>
        /// Starts as an empty SchemaSearchTags object, so an instance is never created with null
        /// tags. Deserialization can still overwrite it.
        /// </summary>
        public SchemaSearchTags SearchTags { get; set; } = new SchemaSearchTags();

        [JsonIgnore]
        public bool HasSchemaDefinition => SchemaDefinition != null && SchemaDefinition.Any();

        [JsonIgnore]
        public bool HasMapping => Mapping != null && Mapping.Any();

        [JsonIgnore]
        public bool HasFieldListingProjection => FieldListingProjection != null && FieldListingProjection.Embedded != null && FieldListingProjection.Embedded.SyncFields != null && FieldListingProjection.Embedded.SyncFields.Any();

        /// <summary>
        /// True when the file extractor lists at least one source entity, or when any REST
        /// definition exists at all, even an empty one.
        /// </summary>
        [JsonIgnore]
        public bool HasExtractorDefinition => (ExtractorDefinition != null && ExtractorDefinition.SourceMediaInfo != null && ExtractorDefinition.SourceMediaInfo.Any()) || RestExtractorDefinition != null;

        /// <summary>
        /// Provider GetConnectionSettings methods call First on this list, which works only when
        /// this flag is true.
        /// </summary>
        [JsonIgnore]
        public bool HasSupportedConnectionSettings => SupportedConnectionSettings != null && SupportedConnectionSettings.Any();
    }

    /// <summary>
    /// A struct that carries identifying fields of an SIS document. JsonRequired on Id makes
    /// Newtonsoft deserialization fail if "id" is missing or null.
    /// </summary>
    public struct DocumentIdentifier
    {
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public SchemaSearchTags SearchTags { get; set; }

        [JsonConverter(typeof(VersionConverter))]
        public Version SchemaVersion { get; set; }

        public bool IsPublished { get; set; }
    }
}
