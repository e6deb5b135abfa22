using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// A representation of the OneRosterUserIdentifier.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OneRosterUserIdentifier
    {
        /// <summary>
        /// Gets or sets the value of the "identifier" field.
        /// </summary>
        [JsonProperty(PropertyName = "identifier", NullValueHandling = NullValueHandling.Ignore)]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the value of the "type" field.
        /// </summary>
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
    }
}
