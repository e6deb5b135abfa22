namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents the owner of a Clever token.
    /// </summary>
    public class CleverTokenOwnerResource : Resource
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "CleverTokenOwner";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or sets the identifier for the token owner.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets the token owner Type.
        /// </summary>
        public string Type { get; set; }
    }
}
