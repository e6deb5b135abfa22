using Newtonsoft.Json;
using Shared.Core.Logging;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents a Clever token.
    /// </summary>
    public class CleverTokenResource : Resource
    {
        /// <summary>
        ///     The name of the relation for this resource.
        /// </summary>
        public const string RelName = "CleverToken";

        private const string AccessTokenFieldName = "access_token";

        private const string OwnerFieldName = "owner";

        private const string ScopesFieldName = "scopes";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or sets the access token value.
        /// </summary>
        [JsonProperty(AccessTokenFieldName)]
        [AuditIgnore]
        public string AccessToken { get; set; }

        /// <summary>
        ///     Gets or sets the token owner.
        /// </summary>
        [JsonProperty(OwnerFieldName)]
        public CleverTokenOwnerResource Owner { get; set; }

        /// <summary>
        ///     Gets or sets the scopes available to the token.
        /// </summary>
        [JsonProperty(ScopesFieldName)]
        public List<string> Scopes { get; set; }
    }
}
