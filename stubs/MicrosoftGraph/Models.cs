// Stand-in for the Microsoft.Graph model classes DirectoryObject, Group, AdministrativeUnit and User:
// plain data holders with an id, the properties the callers map by name, and the bag of the
// properties the model does not declare.
using System;
using System.Collections.Generic;

namespace Microsoft.Graph
{
    /// <summary>
    /// An object of the directory.
    /// </summary>
    public class DirectoryObject
    {
        public string Id { get; set; }

        public IDictionary<string, object> AdditionalData { get; set; }
    }

    /// <summary>
    /// A group of the directory.
    /// </summary>
    public class Group : DirectoryObject
    {
        public DateTimeOffset? CreatedDateTime { get; set; }

        public string Description { get; set; }

        public string DisplayName { get; set; }

        public string Mail { get; set; }

        public bool? MailEnabled { get; set; }

        public string MailNickname { get; set; }

        public string MembershipRule { get; set; }

        public string MembershipRuleProcessingState { get; set; }

        public bool? SecurityEnabled { get; set; }
    }

    /// <summary>
    /// An administrative unit of the directory.
    /// </summary>
    public class AdministrativeUnit : DirectoryObject
    {
        public string Description { get; set; }

        public string DisplayName { get; set; }
    }

    /// <summary>
    /// A user of the directory.
    /// </summary>
    public class User : DirectoryObject
    {
        public string DisplayName { get; set; }

        public string Mail { get; set; }

        public string MailNickname { get; set; }

        public string UserPrincipalName { get; set; }
    }
}
