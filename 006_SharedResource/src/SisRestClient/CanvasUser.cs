using Newtonsoft.Json;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Represents a canvas user.
    /// </summary>
    public class CanvasUser : CanvasObject
    {
        /// <summary>
        /// Gets or sets the login id of user.
        /// </summary>
        [JsonProperty(PropertyName = "login_id")]
        public string LoginId { get; set; }
        /// <summary>
        /// Gets or sets the email id of user.
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
