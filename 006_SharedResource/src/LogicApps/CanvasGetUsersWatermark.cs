namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <summary>
    /// A watermark for passing between the Get Canvas Users and Preview Data Count logic apps.
    /// </summary>
    public class CanvasGetUsersWatermark
    {
        /// <summary>
        /// The user offset.
        /// </summary>
        [JsonProperty(PropertyName = "userOffset")]
        public int UserOffset { get; set; }
    }
}
