using Newtonsoft.Json;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Represents canvas enrollment.
    /// </summary>
    public class CanvasEnrollment : CanvasObject
    {
        /// <summary>
        /// Gets or sets user enrollment type.
        /// </summary>
        [JsonProperty(PropertyName = "enrollment_type")]
        public string EnrollmentType { get; set; }
    }
}
