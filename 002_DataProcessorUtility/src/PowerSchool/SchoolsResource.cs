/*
 * Wraps the schools JSON object. SerializeEntities outputs only the school list, or null text when
 * either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class SchoolsResource : EntitiesResource
    {
        [JsonProperty("schools")]
        public SchoolCollection SchoolCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(SchoolCollection?.Schools);
        }
    }
}
