namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <inheritdoc />
    /// <summary>
    ///     A watermark for passing between the GetEnrollments and Preview Data Count logic apps.
    /// </summary>
    public class CanvasGetEnrollmentsWatermark
    {
        /// <summary>
        /// The class offset.
        /// </summary>
        [JsonProperty(PropertyName = "classOffset")]
        public int ClassOffset { get; set; }

        /// <summary>
        /// The page offset.
        /// </summary>
        [JsonProperty(PropertyName = "pageOffset")]
        public int PageOffset { get; set; }
    }
}
