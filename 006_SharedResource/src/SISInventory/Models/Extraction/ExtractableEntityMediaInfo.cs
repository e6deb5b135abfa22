/*
 * Describes one source entity for file extraction: its definition, its resource address, a second
 * address used after differential sync, delta and empty-file switches, deduplication source, and
 * free-form extractor properties.
 */
using System.Collections.Generic;

namespace Shared.Resource.SISInventory.Models.Extraction
{
    public class ExtractableEntityMediaInfo
    {
        public ExtractableEntityDefinition EntityDefinition { get; set; }

        public string ResourceAddress { get; set; }

        public bool IsSystemGenerated { get; set; }

        public string PostDifferentialSyncResourceAddress { get; set; }

        public bool EnableDeltaSync { get; set; }

        public Dictionary<string, string> ExtractorSpecificProperties { get; set; }

        public bool GenerateEmptyFileIfAbsent { get; set; }

        public string DeduplicationSourceEntity { get; set; }
    }
}
