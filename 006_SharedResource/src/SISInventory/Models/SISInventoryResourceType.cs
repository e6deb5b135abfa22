/*
 * Implicit values start at 0; ReferenceMapping is 3 only because the obsolete
 * RoleDefinitionTemplate keeps position 2.
 */
namespace Shared.Resource.SISInventory.Models
{
    using System;

    public enum SISInventoryResourceType
    {
        SyncSchema,
        SearchMapping,
        [Obsolete("RoleDefinitionTemplate are no longer supported.")]
        RoleDefinitionTemplate,
        ReferenceMapping,
        DataConversionSchema,
        LogicAppDefinition,
    }
}
