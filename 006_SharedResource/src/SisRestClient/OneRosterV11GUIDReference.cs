using Newtonsoft.Json;
using System;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Any reference to another object is modelled using this class. This way we know
    /// the type which greatly assists on the consuming side. This object allows for
    /// links to JSON file on a server or links to other reference objects eg. courses.
    /// </summary>
    public class OneRosterV11GUIDReference
    {
        /// <summary>
        /// Gets or sets the canonical href for obtaining either the collections referenced
        /// or the individual JSON references. This can be an arbitary link i.e. not a web
        /// server directory path.
        /// </summary>
        [JsonProperty(PropertyName = "href", NullValueHandling = NullValueHandling.Ignore)]
        public Uri Href { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the referenced object.
        /// </summary>
        [JsonProperty(PropertyName = "sourcedId")]
        public string SourcedId { get; set; }

        /// <summary>
        /// Gets or sets the type of referenced object.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public ReferenceType Type { get; set; }
    }
}
