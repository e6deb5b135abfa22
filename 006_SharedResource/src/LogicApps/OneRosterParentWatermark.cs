namespace Shared.Resource.LogicApps
{
    using System.Collections.ObjectModel;
    using Newtonsoft.Json;

    /// <summary>
    /// A parent watermark that represents the run-wide state to be passed between the Extraction and Markup logic apps.
    /// </summary>
    public class OneRosterParentWatermark
    {
        /// <summary>
        /// The datetime that the extraction orchestration was started
        /// </summary>
        [JsonProperty(PropertyName = "extractionTime")]
        public string ExtractionStartTime { get; set; }

        /// <summary>
        /// The last extraction start time.
        /// </summary>
        [JsonProperty(PropertyName = "lastExtractionStartTime")]
        public string LastExtractionStartTime { get; set; }

        /// <summary>
        /// The run Id guid.
        /// </summary>
        [JsonProperty(PropertyName = "runId")]
        public string RunId { get; set; }

        /// <summary>
        /// The school extraction status.
        /// </summary>
        [JsonProperty(PropertyName = "schoolExtractionStatus")]
        public Collection<SchoolExtractionStatus> SchoolExtractionStatus { get; set; }
    }
}
