namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <inheritdoc />
    /// <summary>
    /// A child watermark that represents an individual School enrollment state to be passed between the GetUsers and GetClass logic apps.
    /// Passed as an element of an array in the <see cref="T:PowerSchoolParentWatermark"/>
    /// </summary>
    public class PowerSchoolEnrollmentWatermark
    {
        /// <summary>
        /// The section offset.
        /// </summary>
        [JsonProperty(PropertyName = "sectionOffset")]
        public int SectionOffset { get; set; }
    }
}
