/*
 * Extends the group model with dynamic membership settings. It is built from either a legacy
 * dynamic group or a Graph group, and converts back to both through the base class's reflection
 * mapping.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json;
using Shared.Resource.OrganizationService;

namespace Shared.Resource.GraphResources
{
    public class DynamicGroupResource : GroupEntity
    {
        public DynamicGroupResource() { }

        public DynamicGroupResource(DynamicGroup dynamicGroup)
        {
            this.FromLegacyEntity(dynamicGroup);
        }

        public DynamicGroupResource(Microsoft.Graph.Group group)
        {
            this.FromGraphEntity(group);
        }

        public string MembershipRule { get; set; }

        public string MembershipRuleProcessingState { get; set; }

        /// <summary>
        /// Hides the base method, yet both reflect over the runtime type, so MembershipRule and
        /// MembershipRuleProcessingState reach the Graph group either way.
        /// </summary>
        public new Microsoft.Graph.Group ToGraphGroup()
        {
            return this.ToGraphEntity<Microsoft.Graph.Group>();
        }

        public DynamicGroup ToLegacyDynamicGroup()
        {
            return this.ToLegacyEntity<DynamicGroup>();
        }

        /// <summary>
        /// Keeps only the four identity fields, dropping the membership settings.
        /// </summary>
        public SimpleDirectoryResource ToSimpleDirectoryResource()
        {
            return new SimpleDirectoryResource
            {
                ObjectId = this.ObjectId,
                ObjectType = this.ObjectType,
                DisplayName = this.DisplayName,
                EducationObjectType = this.EducationObjectType
            };
        }
    }
}
