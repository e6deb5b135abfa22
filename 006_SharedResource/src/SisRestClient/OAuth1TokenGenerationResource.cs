using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// A representation of the information needed to generate a oauth1 token.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OAuth1TokenGenerationResource
    {
        /// <summary>
        /// Gets or sets the url to be used to request a Token.
        /// </summary>
        [JsonProperty("requestUrl")]
        public string RequestUrl { get; set; }

        /// <summary>
        /// Gets or sets the request verb that should be used to submit request for Token.
        /// </summary>
        [JsonProperty("requestVerb")]
        public string RequestVerb { get; set; }

        /// <summary>
        /// Gets or sets the request parameters that should be set on the token request body.
        /// </summary>
        [JsonProperty("requestParameters")]
        public IDictionary<string, string> RequestParameters { get; set; }
    }
}
