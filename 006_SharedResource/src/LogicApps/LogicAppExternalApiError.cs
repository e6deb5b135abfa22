namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <summary>
    /// Errors from a call made to an external API from a logic app.
    /// </summary>
    public class LogicAppExternalApiError
    {
        /// <summary>
        /// The endpoint used when the external API call was made.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint")]
        public string Endpoint { get; set; }

        /// <summary>
        /// The status code returned from an external web request (such as a 404 or 500).
        /// </summary>
        [JsonProperty(PropertyName = "statusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// The error body that was returned from the external web request.
        /// </summary>
        [JsonProperty(PropertyName = "errorBody")]
        public string ErrorBody { get; set; }

        /// <summary>
        /// The school ID being queried when the error occurred.
        /// </summary>
        [JsonProperty(PropertyName = "schoolId")]
        public string SchoolId { get; set; }

        /// <summary>
        /// The time of the request.
        /// </summary>
        [JsonProperty(PropertyName = "requestTime")]
        public string RequestTime { get; set; }
    }
}
