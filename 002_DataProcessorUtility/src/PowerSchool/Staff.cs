/*
 * Models a staff member read from JSON: the local id, teacher username, a shared Name, a work
 * email nested under emails, and school affiliations read through their own collection.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class Staff : Entity
    {
        [JsonProperty("local_id")]
        public string LocalId { get; set; }

        [JsonProperty("teacher_username")]
        public string TeacherUsername { get; set; }

        [JsonProperty("name")]
        public Name Name { get; set; }

        [JsonProperty("emails")]
        public Emails EmailsInfo { get; set; }

        [JsonProperty("school_affiliations")]
        public SchoolAffiliationsCollection SchoolAffiliations { get; set; }

        /// <summary>
        /// The work email sits one level down, at emails.work_email, so EmailsInfo must be checked
        /// for null first.
        /// </summary>
        public class Emails
        {
            [JsonProperty("work_email")]
            public string WorkEmail { get; set; }
        }
    }
}
