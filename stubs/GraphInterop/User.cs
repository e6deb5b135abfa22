// Stand-in for Graph.Interop.Models.User: a directory user as the Graph interop layer hands it over.
namespace Graph.Interop.Models
{
    /// <summary>
    /// A user of the directory.
    /// </summary>
    public class User
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Mail { get; set; }

        public string MailNickname { get; set; }

        public string UserPrincipalName { get; set; }
    }
}
