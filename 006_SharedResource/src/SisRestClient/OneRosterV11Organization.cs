using Newtonsoft.Json;
using System;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Implementation of the OneRoster v1.1 Organizations.
    /// Please refer to: https://www.imsglobal.org/sites/default/files/spec/oneroster/v1p1/schema/json/org.json
    /// </summary>
    public class OneRosterV11Organization : IOneRosterV11Entry
    {
        /// <inheritdoc />
        [JsonProperty(PropertyName = "sourcedId")]
        public string SourcedId { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "status", NullValueHandling = NullValueHandling.Ignore)]
        public StatusType Status { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "dateLastModified")]
        public DateTime DateLastModified { get; set; }

        /// <summary>
        /// Gets or sets the identifier allocated to the organization for use with sites/systems
        /// that do not utilize or cannot consume the GUID based sourcedId identifier.
        /// </summary>
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the organization.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
