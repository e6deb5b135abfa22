using Microsoft.Azure.ActiveDirectory.GraphClient;
using Newtonsoft.Json;

namespace Shared.Resource.Intune
{
    /// <summary>
    /// The Intune service end point resource.
    /// </summary>
    public class IntuneServiceEndPointResource : DirectoryObject
    {
        /// <summary>
        /// Gets the service name.
        /// </summary>
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        [JsonProperty("uri")]
        public string Uri { get; set; }
    }
}
