using Newtonsoft.Json;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Represents Canvas Permissions.
    /// </summary>
    public class CanvasPermissions
    {
        /// <summary>
        /// Gets or sets value that indicates whether user has a read_course_content permission.
        /// </summary>
        [JsonProperty(PropertyName = "read_course_content")]
        public bool ReadCourseContent { get; set; }

        /// <summary>
        /// Gets or sets value that indicates whether user has a read_email_addresses permission.
        /// </summary>
        [JsonProperty(PropertyName = "read_email_addresses")]
        public bool ReadEmailAddresses { get; set; }

         /// <summary>
        /// Gets or sets value that indicates whether user has a read_roster permission.
        /// </summary>
        [JsonProperty(PropertyName = "read_roster")]
        public bool ReadRoster { get; set; }

        /// <summary>
        /// Gets or sets value that indicates whether user has a view_user_logins permission.
        /// </summary>
        [JsonProperty(PropertyName = "view_user_logins")]
        public bool ViewUserLogins { get; set; }
    }
}
