using Newtonsoft.Json;

namespace Shared.Resource.SISService
{
    /// <summary>
    /// A representation of the current state of an individual profile.
    /// </summary>
    public class SISStateInfo
    {
        /// <summary>
        /// Gets or sets the datasource of the profile.
        /// </summary>
        [JsonProperty(PropertyName = "data_source")]
        public string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the url of the profile state.
        /// </summary>
        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get; set; }
    }
}
