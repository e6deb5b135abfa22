namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <summary>
    /// Encapsulates the errors that we get from a logic app.
    /// </summary>
    public class LogicAppError
    {
        /// <summary>
        /// The errors from a call made to an external API.
        /// </summary>
        [JsonProperty(PropertyName = "externalApiError")]
        public LogicAppExternalApiError ExternalApiError { get; set; }

        /// <summary>
        /// The failed action.
        /// </summary>
        [JsonProperty(PropertyName = "failedAction")]
        public LogicAppErrorModel FailedAction { get; set; }
    }
}
