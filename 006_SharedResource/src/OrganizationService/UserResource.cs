namespace Shared.Resource.OrganizationService
{
    using Core.Logging;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A directory user
    /// </summary>
    public class UserResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "User";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Marks the user as deleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The graph id of the user
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// The user's mail address
        /// </summary>
        [PiiData]
        public string Mail { get; set; }

        /// <summary>
        /// The user's mail alias
        /// </summary>
        [PiiData]
        public string MailNickname { get; set; }

        /// <summary>
        /// The user's principal name
        /// </summary>
        [PiiData]
        public string UserPrincipalName { get; set; }
    }
}
