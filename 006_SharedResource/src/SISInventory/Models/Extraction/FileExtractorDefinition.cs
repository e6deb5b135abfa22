/*
 * Configuration for file-based extraction. Both enums are serialized by name through
 * StringEnumConverter, and SourceMediaInfo appears in JSON as "SourceEntitiesMetadata".
 * SIS.HasExtractorDefinition needs this list to be non-empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Shared.Resource.SISInventory.Models.Extraction
{
    public class FileExtractorDefinition : IExtractorDefinition
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ExtractorType ExtractorType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public FileTransportType FileTransportType { get; set; }

        public int PageSize { get; set; }

        [JsonProperty(PropertyName = "SourceEntitiesMetadata")]
        public List<ExtractableEntityMediaInfo> SourceMediaInfo { get; set; }

        public Dictionary<string, string> ExtractionParameters { get; set; }
    }
}
