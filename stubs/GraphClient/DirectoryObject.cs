// Stand-in for the directory Graph client's directory object types (Microsoft.Azure.ActiveDirectory.GraphClient):
// plain data holders with the properties the callers copy by name.
namespace Microsoft.Azure.ActiveDirectory.GraphClient
{
    /// <summary>
    /// An object of the directory.
    /// </summary>
    public interface IDirectoryObject
    {
        string ObjectId { get; set; }

        string ObjectType { get; set; }
    }

    /// <summary>
    /// A directory role.
    /// </summary>
    public interface IDirectoryRole : IDirectoryObject
    {
        string Description { get; set; }

        string DisplayName { get; set; }

        bool? IsSystem { get; set; }

        bool? RoleDisabled { get; set; }

        string RoleTemplateId { get; set; }
    }

    /// <summary>
    /// A subscribed license of the tenant.
    /// </summary>
    public interface ISubscribedSku
    {
    }

    /// <summary>
    /// An object of the directory.
    /// </summary>
    public class DirectoryObject : IDirectoryObject
    {
        public string ObjectId { get; set; }

        public string ObjectType { get; set; }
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

    /// <summary>
    /// An application's identity in the tenant.
    /// </summary>
    public class ServicePrincipal : DirectoryObject
    {
    }
}
