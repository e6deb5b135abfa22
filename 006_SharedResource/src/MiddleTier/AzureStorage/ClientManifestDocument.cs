using Newtonsoft.Json;

namespace MiddleTier.AzureStorage
{
    /// <summary>
    /// A document representing the client manifest for one version of the Sds client.
    /// </summary>
    public class ClientManifestDocument
    {
        private string documentId;

        /// <summary>
        /// The base url for the client manifest.  The script paths are relative to this url.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("baseUrl")]
        public string BaseUrl { get; set; }

        /// <summary>
        /// The relative paths to the javascript entry points to the Sds client.  If the BaseUrl
        /// is "https://cdn.example", and this property is a collection containing "sds.js", then
        /// the URL https://cdn.example/sds.js will be used to retrieve the client at runtime.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("scriptPaths")]
        public System.Collections.Generic.IEnumerable<string> ScriptPaths { get; set; }

        /// <summary>
        /// The build version of the SDS client.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("buildVersion")]
        public string BuildVersion { get; set; }

        /// <summary>
        /// Gets or sets the id of the document.  Note that the JsonProperty of build or PropertyName
        /// doesn't seem to matter at runtime, but setting it to id anyway because that is what Cosmos DB expects.
        /// </summary>
        [Newtonsoft.Json.JsonRequiredAttribute]
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.documentId))
                {
                    this.documentId = this.CreatedDocumentId();
                }

                return this.documentId;
            }

            private set
            {
                this.documentId = value;
            }
        }

        private string CreatedDocumentId()
        {
            return this.BuildVersion;
        }
    }
}
