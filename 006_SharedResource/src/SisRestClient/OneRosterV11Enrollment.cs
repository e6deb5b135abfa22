using Newtonsoft.Json;
using System;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Implementation of the OneRoster v1.1 enrollments.
    /// Please refer to: https://www.imsglobal.org/sites/default/files/spec/oneroster/v1p1/schema/json/enrollment.json
    /// </summary>
    public class OneRosterV11Enrollment : IOneRosterV11Entry
    {
        #region Required
        /// <summary>
        /// Gets or sets the "Identifier" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "sourcedId")]
        public string SourcedId { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "status", NullValueHandling = NullValueHandling.Ignore)]
        public StatusType Status { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "dateLastModified")]
        public DateTime DateLastModified { get; set; }

        /// <summary>
        /// Gets or sets the "user" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public OneRosterV11GUIDReference User { get; set; }

        /// <summary>
        /// Gets or sets the "class" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "class")]
        public OneRosterV11GUIDReference Class { get; set; }

        /// <summary>
        /// Gets or sets the "school" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "school")]
        public OneRosterV11GUIDReference School { get; set; }

        /// <summary>
        /// Gets or sets the "role" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "role")]
        public RoleType Role { get; set; }
        #endregion

        #region Optional
        /// <summary>
        /// Gets or sets the "primary" value of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "primary", NullValueHandling = NullValueHandling.Ignore)]
        public bool Primary { get; set; }

        /// <summary>
        /// Gets or sets the "beginDate" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "beginDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Gets or sets the "endDate" of the "enrollment" object.
        /// </summary>
        [JsonProperty(PropertyName = "endDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime EndDate { get; set; }
        #endregion
    }
}
