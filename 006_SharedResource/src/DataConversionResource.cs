/*
 * Data conversion schema resource with a lowercase JSON id, hiding the base schema version and
 * search tags with its own properties.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Core.Models;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;

namespace Shared.Resource
{
    public class DataConversionResource : SyncSchemaResource, ICachable
    {
        private const string RelName = "DataConversionSchema";

        public override string Rel => DataConversionResource.RelName;

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Serialized as a version string such as "1.2.0" rather than an object.
        /// </summary>
        [JsonConverter(typeof(VersionConverter))]
        public new Version SchemaVersion { get; set; }

        public new SchemaSearchTags SearchTags { get; set; }
    }
}
