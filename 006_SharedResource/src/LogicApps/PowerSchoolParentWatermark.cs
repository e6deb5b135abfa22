/*
 * Records a PowerSchool extraction run: its start times, run id and per-school completion.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Shared.Resource.LogicApps
{
    public class PowerSchoolParentWatermark
    {
        /// <summary>
        /// The JSON key is extractionTime rather than the property name, so renaming either one
        /// breaks round trips.
        /// </summary>
        [JsonProperty(PropertyName = "extractionTime")]
        public string ExtractionStartTime { get; set; }
        [JsonProperty(PropertyName = "lastExtractionStartTime")]
        public string LastExtractionStartTime { get; set; }
        [JsonProperty(PropertyName = "runId")]
        public string RunId { get; set; }
        [JsonProperty(PropertyName = "schoolExtractionStatus")]
        public Collection<SchoolExtractionStatus> SchoolExtractionStatus { get; set; }
    }
}
