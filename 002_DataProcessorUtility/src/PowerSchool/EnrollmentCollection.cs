/*
 * Holds enrollments under the section_enrollment key. They are read through
 * PowerSchoolCollectionConverter instead of default list handling.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class EnrollmentCollection
    {
        [JsonProperty("section_enrollment")]
        [JsonConverter(typeof(PowerSchoolCollectionConverter<Enrollment>))]
        public List<Enrollment> Enrollments { get; set; }
    }
}
