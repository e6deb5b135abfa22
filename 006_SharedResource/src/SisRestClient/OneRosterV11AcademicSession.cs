using Newtonsoft.Json;
using System;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Implementation of the OneRoster v1.1 Academic sessions.
    /// Please refer to: https://www.imsglobal.org/sites/default/files/spec/oneroster/v1p1/schema/json/academicSession.json
    /// </summary>
    public class OneRosterV11AcademicSession : IOneRosterV11Entry
    {
        #region Required

        /// <inheritdoc />
        [JsonProperty(PropertyName = "sourcedId")]
        public string SourcedId { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "status", NullValueHandling = NullValueHandling.Ignore)]
        public StatusType Status { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "dateLastModified", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateLastModified { get; set; }

        /// <summary>
        /// Gets or sets the "title" of the "academicSession" object.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the "schoolYear" of the "academicSession" object.
        /// </summary>
        [JsonProperty(PropertyName = "schoolYear")]
        public string SchoolYear { get; set; }

        /// <summary>
        /// Gets or sets the "type" of the "academicSession" object.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the "startDate" of the "academicSession" object.
        /// </summary>
        [JsonProperty(PropertyName = "startDate")]
        public string StartDate { get; set; }

        /// <summary>
        /// Gets or sets the "endDate" of the "academicSession" object.
        /// </summary>
        [JsonProperty(PropertyName = "endDate")]
        public string EndDate { get; set; }
        #endregion
    }
}
