/*
 * Two behaviors: None is 0 and the default, UsingMappingIdentifiers is 1.
 */
namespace Shared.Resource.SISInventory.Models
{
    public enum SchemaMappingConsolidationBehaviorType
    {
        None,
        UsingMappingIdentifiers,
    }
}
