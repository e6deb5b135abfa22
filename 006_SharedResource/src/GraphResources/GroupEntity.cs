/*
 * Models a directory group built from a legacy education group or a Graph group, and converts it
 * back to either or to lighter resources. Legacy copies match on property name and type, while
 * Graph copies go through the GraphSettings names and AdditionalData.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json;
using Shared.Resource.OrganizationService;
using System;

namespace Shared.Resource.GraphResources
{
    public class GroupEntity : DirectoryObjectResource
    {
        public GroupEntity() { }

        public GroupEntity(EducationGroup group)
        {
            this.FromLegacyEntity(group);
        }

        public GroupEntity(Microsoft.Graph.Group group)
        {
            this.FromGraphEntity(group);
        }

        /// <summary>
        /// Nullable, so it stays null when the source supplies no creation time; SectionEntity
        /// turns that null into an empty string.
        /// </summary>
        public DateTimeOffset? CreatedDateTime { get; set; }

        public string Description { get; set; }

        public string Mail { get; set; }

        public bool? MailEnabled { get; set; }

        public string MailNickname { get; set; }

        public bool? SecurityEnabled { get; set; }

        /// <summary>
        /// Carries only the id and display name; the mail and security flags are dropped.
        /// </summary>
        public EduSecurityGroupResource ToEduSecurityGroupResource()
        {
            return new EduSecurityGroupResource
            {
                GraphId = this.ObjectId,
                Name = this.DisplayName,
            };
        }

        public Microsoft.Graph.Group ToGraphGroup()
        {
            return this.ToGraphEntity<Microsoft.Graph.Group>();
        }

        public EducationGroup ToLegacyEducationGroup()
        {
            return this.ToLegacyEntity<EducationGroup>();
        }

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
