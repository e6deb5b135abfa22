/*
 * Wraps the JSON courses object. SerializeEntities outputs only the inner course list, or the JSON
 * text null when either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class CoursesResource : EntitiesResource
    {
        [JsonProperty("courses")]
        public CourseCollection CourseCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(CourseCollection?.Courses);
        }        
    }
}
