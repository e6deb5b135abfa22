/*
 * Holds a stored Logic App definition as raw JSON, together with its id, schema version and search
 * tags.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Shared.Resource.SISInventory.Models;
using System;

namespace Shared.Resource.LogicApps
{
    public class LogicAppDefinitionResource
    {
        /// <summary>
        /// Name of the JSON property that holds workflow parameters.
        /// </summary>
        public const string ParametersPropertyName = "parameters";

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        /// <summary>
        /// Serialized as a version string such as 1.0.
        /// </summary>
        [JsonConverter(typeof(VersionConverter))]
        public Version SchemaVersion { get; set; }
        [JsonProperty(PropertyName = "definition")]
        public JObject Definition { get; set; }
        public SchemaSearchTags SearchTags { get; set; }
    }
}
