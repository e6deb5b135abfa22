/*
 * Names an extractable entity and keeps its properties as an untyped object list.
 */
using System.Collections.Generic;

namespace Shared.Resource.SISInventory.Models.Extraction
{
    public class ExtractableEntityDefinition
    {
        public string EntityName { get; set; }

        public List<object> EntityProperties { get; set; }
    }
}
