/*
 * Serializable settings pairing one property Name with a Column, plus manual, required and enabled
 * flags.
 */
using System;

namespace SyncExtractor
{
    [Serializable]
    public class EntityPropertyConfiguration
    {
        public string Name { get; set; }
        public string Column { get; set; }
        public bool IsManual { get; set; }
        public bool IsRequired { get; set; }
        public bool IsEnabled { get; set; }
    }
}
