/*
 * Holds the user fields read from the directory and converts users from three client models into
 * one shape. ToUserResource then copies the shared fields into a UserResource.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient;
using Shared.Core.Logging;
using Shared.Resource.OrganizationService;

namespace Shared.Resource.GraphResources
{
    public class UserEntity : DirectoryObjectResource
    {
        public UserEntity() { }

        public UserEntity(User user)
        {
            FromLegacyEntity(user);
        }

        public UserEntity(Microsoft.Graph.User user)
        {
            FromGraphEntity(user);
            // Delta responses flag removed users with an "@removed" entry in AdditionalData. This
            // is the only source of IsDeleted among the constructors.
            if (user.AdditionalData != null && user.AdditionalData.ContainsKey("@removed"))
            {
                IsDeleted = true;
            }
        }

        public UserEntity(Graph.Interop.Models.User user)
        {
            FromGraphEntity(user);
        }

        [GraphSettings(null, false, true)]
        public bool IsDeleted { get; set; }

        [PiiData]
        public string Mail { get; set; }

        [PiiData]
        public string MailNickname { get; set; }

        [PiiData]
        public string UserPrincipalName { get; set; }

        /// <summary>
        /// Only the deletion flag, object id, mail, mail nickname and principal name are carried
        /// over.
        /// </summary>
        public UserResource ToUserResource()
        {
            return new UserResource
            {
                IsDeleted = IsDeleted,
                ObjectId = ObjectId,
                Mail = Mail,
                MailNickname = MailNickname,
                UserPrincipalName = UserPrincipalName
            };
        }
    }
}
