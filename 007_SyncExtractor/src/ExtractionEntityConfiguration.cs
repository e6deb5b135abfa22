/*
 * Serializable entity to extract: name, file, property settings and calculated query, flagged when
 * properties came from the sync profile.
 */
using System;
using System.Collections.Generic;

namespace SyncExtractor
{
    [Serializable]
    public class ExtractionEntityConfiguration
    {
        public bool PropertiesInitializedFromSyncProfile { get; set; }
        public string EntityName { get; set; }
        public string File { get; set; }
        public IEnumerable<EntityPropertyConfiguration> EntityProperties { get; set; }
        public string CalculatedQuery { get; set; }
    }
}
