using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Implementation of the OneRoster v1.1 classes.
    /// Please refer to: https://www.imsglobal.org/sites/default/files/spec/oneroster/v1p1/schema/json/class.json
    /// </summary>
    public class OneRosterV11Class : IOneRosterV11Entry
    {
        private IReadOnlyCollection<string> grades;
        private IReadOnlyCollection<string> subjects;
        private IReadOnlyCollection<string> subjectCodes;
        private IReadOnlyCollection<string> periods;

        #region Required

        /// <summary>
        /// Gets or sets the "title" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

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
        /// Gets or sets the "classCode" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "classCode")]
        public string ClassCode { get; set; }
        #endregion

        #region Optional
        /// <summary>
        /// Gets or sets the "grades" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "grades")]
        public IEnumerable<string> Grades
        {
            get
            {
                return this.grades;
            }

            set
            {
                this.grades = value?
                    .Where(item => !string.IsNullOrWhiteSpace(item))
                    .ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the "location" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the "subjects" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "subjects")]
        public IEnumerable<string> Subjects
        {
            get
            {
                return this.subjects;
            }

            set
            {
                this.subjects = value?
                    .Where(item => !string.IsNullOrWhiteSpace(item))
                    .ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the "subjectCodes" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "subjectCodes")]
        public IEnumerable<string> SubjectCodes
        {
            get
            {
                return this.subjectCodes;
            }

            set
            {
                this.subjectCodes = value?
                    .Where(item => !string.IsNullOrWhiteSpace(item))
                    .ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the "periods" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "periods")]
        public IEnumerable<string> Periods
        {
            get
            {
                return this.periods;
            }

            set
            {
                this.periods = value?
                    .Where(item => !string.IsNullOrWhiteSpace(item))
                    .ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the "classType" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "classType")]
        public ClassType ClassType { get; set; }

        /// <summary>
        /// Gets or sets the "class" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "class")]
        public OneRosterV11GUIDReference Class { get; set; }

        /// <summary>
        /// Gets or sets the "school" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "school")]
        public OneRosterV11GUIDReference School { get; set; }

        /// <summary>
        /// Gets the sourcedId of school.
        /// </summary>
        [JsonIgnore]
        public string SchoolSourcedId
        {
            get
            {
                var sourceId = string.Empty;
                if (this.School != null)
                {
                    sourceId = this.School.SourcedId;
                }

                return sourceId;
            }
        }

        /// <summary>
        /// Gets or sets the "terms" of the "class" object.
        /// </summary>
        [JsonProperty(PropertyName = "terms")]
        public IEnumerable<OneRosterV11GUIDReference> Terms { get; set; }
        #endregion
    }
}
