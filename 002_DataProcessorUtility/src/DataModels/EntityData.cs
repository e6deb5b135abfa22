/*
 * Represents one entity as a source identifier plus string properties. The constructor starts
 * Properties empty, so callers can add entries without a null check.
 */
using System.Collections.Generic;

namespace DataProcessor.Utility.DataModels
{
    public class EntityData
    {
        public EntityData()
        {
            Properties = new Dictionary<string, string>();
        }

        public string SyncSourceId { get; set; }
        public Dictionary<string, string> Properties { get; set; }
    }
}
