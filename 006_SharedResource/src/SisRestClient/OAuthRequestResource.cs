using Shared.Core.Logging;
using Newtonsoft.Json;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Defines an OAuth request.
    /// </summary>
    public class OAuthRequestResource : Resource
    {
        private const string AuthorizationCodeFieldName = "code";

        private const string GrantTypeFieldName = "grant_type";

        private const string RedirectUriFieldName = "redirect_uri";

        /// <summary>
        ///     This represents the value that indicates the AuthorizationCode should be exchanged for an access token.
        /// </summary>
        public const string OAuthCodeGrantTypeValue = "authorization_code";

        /// <summary>
        ///     This represents the value that indicates the RefreshToken should be exchanged for an access token.
        /// </summary>
        public const string OAuthRefreshTokenGrantTypeValue = "refresh_token";

        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "OAuthRequest";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or sets the authorization code.
        /// </summary>
        [JsonProperty(AuthorizationCodeFieldName)]
        public string Code { get; set; }

        /// <summary>
        ///     Gets or sets the grant type.
        /// </summary>
        [JsonProperty(GrantTypeFieldName)]
        public string GrantType { get; set; }

        /// <summary>
        ///     Gets or sets the redirect URI.
        /// </summary>
        [JsonProperty(RedirectUriFieldName)]
        public string RedirectUri { get; set; }
    }
}
