using Newtonsoft.Json;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Represents a canvas base object.
    /// </summary>
    public class CanvasObject
    {
        /// <summary>
        /// Gets or sets the id of canvas object.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
