using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// A representation of an OAuth2 token resource.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OAuth2TokenResource
    {
        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets when the token expires.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Gets or set the token type to denote how it should be used.
        /// </summary>
        [JsonProperty("token_type")]
        public string TokenType { get; set; }
    }
}
