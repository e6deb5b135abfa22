/*
 * Gives typed access to the parameters a PowerSchool workflow takes. Each one is serialized under
 * its camelCase key as a WorkflowParameter object with description, type, value and default.
 * Connection settings come first, then a field mapping and field list pair for schools, sections,
 * students, teachers, enrollments and courses.
 */
using Newtonsoft.Json;

namespace Shared.Resource.LogicApps
{
    public class PowerSchoolParametersTemplate
    {
        /// <summary>
        /// Each property stays null when the deserialized JSON lacks its key.
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public WorkflowParameter TenantId { get; set; }
        [JsonProperty(PropertyName = "profileId")]
        public WorkflowParameter ProfileId { get; set; }
        [JsonProperty(PropertyName = "endpoint")]
        public WorkflowParameter Endpoint { get; set; }
        /// <summary>
        /// Value is typed as object, so the shape of schoolIds, schoolYear and the inactive filter
        /// depends on what the JSON holds.
        /// </summary>
        [JsonProperty(PropertyName = "schoolIds")]
        public WorkflowParameter SchoolIds { get; set; }
        [JsonProperty(PropertyName = "schoolYear")]
        public WorkflowParameter SchoolYear { get; set; }
        [JsonProperty(PropertyName = "filterInactiveEntries")]
        public WorkflowParameter FilterInactiveEntries { get; set; }
        /// <summary>
        /// Each entity has a mapping parameter followed by a fields parameter, and both carry
        /// whatever value the workflow JSON holds.
        /// </summary>
        [JsonProperty(PropertyName = "schoolFieldMapping")]
        public WorkflowParameter SchoolFieldMapping { get; set; }
        [JsonProperty(PropertyName = "schoolFields")]
        public WorkflowParameter SchoolFields { get; set; }
        [JsonProperty(PropertyName = "sectionFieldMapping")]
        public WorkflowParameter SectionFieldMapping { get; set; }
        [JsonProperty(PropertyName = "sectionFields")]
        public WorkflowParameter SectionFields { get; set; }
        [JsonProperty(PropertyName = "studentFieldMapping")]
        public WorkflowParameter StudentFieldMapping { get; set; }
        [JsonProperty(PropertyName = "studentFields")]
        public WorkflowParameter StudentFields { get; set; }
        [JsonProperty(PropertyName = "teacherFieldMapping")]
        public WorkflowParameter TeacherFieldMapping { get; set; }
        [JsonProperty(PropertyName = "teacherFields")]
        public WorkflowParameter TeacherFields { get; set; }
        [JsonProperty(PropertyName = "enrollmentFieldMapping")]
        public WorkflowParameter EnrollmentFieldMapping { get; set; }
        [JsonProperty(PropertyName = "enrollmentFields")]
        public WorkflowParameter EnrollmentFields { get; set; }
        [JsonProperty(PropertyName = "courseFieldMapping")]
        public WorkflowParameter CourseFieldMapping { get; set; }
        [JsonProperty(PropertyName = "courseFields")]
        public WorkflowParameter CourseFields { get; set; }
    }
}
