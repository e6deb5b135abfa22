using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Resource
{
    public class ClientManifestResource : Resource
    {
        public const string RelName = "ClientManifest";

        /// <summary>
        /// The base url for the client manifest.  The script paths are relative to this url.
        /// </summary>
        [JsonProperty("baseUrl")]
        public string BaseUrl { get; set; }

        /// <summary>
        /// The relative paths to the javascript entry points to the Sds client.  If the BaseUrl
        /// is "https://cdn.example", and this property is a collection containing "sds.js", then
        /// the URL https://cdn.example/sds.js will be used to retrieve the client at runtime.
        /// </summary>
        [JsonProperty("scriptPaths")]
        public IEnumerable<string> ScriptPaths { get; set; }

        /// <summary>
        /// The build version of the SDS client.
        /// </summary>
        [JsonProperty("buildVersion")]
        public string BuildVersion { get; set; }

        /// <summary>
        /// Gets the name of this resource.
        /// </summary>
        public override string Rel => RelName;

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
