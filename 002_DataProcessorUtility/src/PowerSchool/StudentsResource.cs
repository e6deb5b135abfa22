/*
 * Wraps the students JSON object. SerializeEntities outputs only the student list, or null text
 * when either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class StudentsResource : EntitiesResource
    {
        [JsonProperty("students")]
        public StudentCollection StudentCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(StudentCollection?.Students);
        }
    }
}
