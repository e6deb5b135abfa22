using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines the output and a list of <see cref="OneRosterV11Enrollment"/>.
    /// </summary>
    public class OneRosterV11Enrollments
    {
        /// <summary>
        /// Gets or sets "enrollments" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "enrollments", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<OneRosterV11Enrollment> Enrollments { get; set; }
    }
}
