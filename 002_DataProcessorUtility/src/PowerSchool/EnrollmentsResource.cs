/*
 * Wraps the section_enrollments JSON object. SerializeEntities outputs only the inner enrollment
 * list, or the JSON text null when either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class EnrollmentsResource : EntitiesResource
    {
        [JsonProperty("section_enrollments")]
        public EnrollmentCollection EnrollmentCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(EnrollmentCollection?.Enrollments);
        }
    }
}
