using Newtonsoft.Json;
using Shared.Core.Logging;
using System;

namespace Shared.Resource.Intune
{
    /// <summary>
    /// Corresponds to the description of the IntuneAsmTokenResource.
    /// </summary>
    public class IntuneAsmTokenResource : Resource
    {
        /// <summary>
        /// The resource name
        /// </summary>
        public const string RelName = "IntuneAsmToken";

        private const string NameForValidTokenResponse = "None";

        /// <summary>
        /// Gets or sets the Consumer Key
        /// </summary>
        public string ConsumerKey { get; set; }

        /// <summary>
        /// Gets or sets the Consumer Secret
        /// </summary>
        public string ConsumerSecret { get; set; }

        /// <summary>
        /// Gets or sets the Access Token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the Access Secret
        /// </summary>
        public string AccessSecret { get; set; }

        /// <summary>
        /// Gets or sets the ErrorCode, which should be "None" if the token is valid
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets the encrypted Dep Token that was written back to Intune for access token refresh
        /// </summary>
        [JsonIgnore]
        public string EncryptedDepToken { get; set; }

        /// <summary>
        /// Gets the expiry of the access token; may expire sooner than the dep token
        /// </summary>
        [JsonIgnore]
        public DateTime AccessTokenExpiry { get; set; }

        /// <summary>
        /// Gets a value indicating whether the response returned is encrypted
        /// </summary>
        [JsonIgnore]
        public bool IsResponseEncrypted { get; set; }

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        public override string Rel => RelName;

        /// <summary>
        /// Determines if the Token is valid
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            return ErrorCode.Equals(NameForValidTokenResponse, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
