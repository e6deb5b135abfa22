using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines the output and a list of <see cref="OneRosterV11Class"/>.
    /// </summary>
    public class OneRosterV11Classes
    {
        /// <summary>
        /// Gets or sets "classes" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "classes", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<OneRosterV11Class> Classes { get; set; }
    }
}
