/*
 * Models a student read from JSON: state and local ids, username, a shared Name, and three nested
 * objects for contact email, demographics and school enrollment. Each nested object stays null
 * when its key is absent, so readers must check it before use.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class Student : Entity
    {
        [JsonProperty("state_province_id")]
        public string StateId { get; set; }

        [JsonProperty("local_id")]
        public string LocalId { get; set; }

        [JsonProperty("student_username")]
        public string StudentUsername { get; set; }

        [JsonProperty("name")]
        public Name Name { get; set; }

        /// <summary>
        /// ContactInfoEmail holds the whole contact_info object. The address itself is its Email
        /// property.
        /// </summary>
        [JsonProperty("contact_info")]
        public ContactInfo ContactInfoEmail { get; set; }

        [JsonProperty("demographics")]
        public Demographics DemographicsInfo { get; set; }

        [JsonProperty("school_enrollment")]
        public SchoolEnrollment SchoolEnrollmentInfo { get; set; }

        public class ContactInfo
        {
            [JsonProperty("email")]
            public string Email { get; set; }
        }

        /// <summary>
        /// Birth date and projected graduation year are kept as unparsed strings.
        /// </summary>
        public class Demographics
        {
            [JsonProperty("birth_date")]
            public string BirthDate { get; set; }

            [JsonProperty("projected_graduation_year")]
            public string ProjectedGraduationYear { get; set; }
        }

        /// <summary>
        /// Gives the student's school id, grade level and enrollment status description, all as raw
        /// strings.
        /// </summary>
        public class SchoolEnrollment
        {
            [JsonProperty("enroll_status_description")]
            public string EnrollStatusDescription { get; set; }

            [JsonProperty("grade_level")]
            public string GradeLevel { get; set; }

            [JsonProperty("school_id")]
            public string SchoolId { get; set; }
        }        
    }
}
