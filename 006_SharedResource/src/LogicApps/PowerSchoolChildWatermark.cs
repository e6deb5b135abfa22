namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <inheritdoc />
    /// <summary>
    /// A child watermark that represents an individual School Id's extraction state to be passed between the GetUsers and GetClass logic apps.
    /// Passed as an element of an array in the <see cref="T:OneRosterParentWatermark"/>
    /// </summary>
    public class PowerSchoolChildWatermark
    {
        /// <summary>
        /// The current School Id.
        /// </summary>
        [JsonProperty(PropertyName = "currentSchoolId")]
        public string CurrentSchoolId { get; set; }

        /// <summary>
        /// The current page offset.
        /// </summary>
        [JsonProperty(PropertyName = "currentPageOffset")]
        public int CurrentPageOffset { get; set; }

        /// <summary>
        /// True if there are no more records available to extract for this School Id.
        /// </summary>
        [JsonProperty(PropertyName = "isComplete")]
        public bool IsComplete { get; set; }
    }
}
