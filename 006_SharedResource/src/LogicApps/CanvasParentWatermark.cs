namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <summary>
    /// A parent watermark that represents the run-wide state to be passed between the Extraction and Markup logic apps.
    /// </summary>
    public class CanvasParentWatermark
    {
        /// <summary>
        /// The datetime that the extraction orchestration was started
        /// </summary>
        [JsonProperty(PropertyName = "extractionTime")]
        public string ExtractionStartTime { get; set; }

        /// <summary>
        /// The run id guid
        /// </summary>
        [JsonProperty(PropertyName = "runId")]
        public string RunId { get; set; }
    }
}
