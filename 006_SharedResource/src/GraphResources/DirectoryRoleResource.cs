/*
 * Wraps a legacy directory role: the constructor copies each source property whose name and type
 * match one declared here, such as Description or RoleTemplateId, through the base class's
 * reflection.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient;
using Newtonsoft.Json;

namespace Shared.Resource.GraphResources
{
    public class DirectoryRoleResource : DirectoryObjectResource
    {
        public DirectoryRoleResource() { }

        public DirectoryRoleResource(IDirectoryRole directoryRole)
        {
            this.FromLegacyEntity(directoryRole);
        }

        public string Description { get; set; }
        public bool? IsSystem { get; set; }
        public bool? RoleDisabled { get; set; }
        public string RoleTemplateId { get; set; }
    }
}
