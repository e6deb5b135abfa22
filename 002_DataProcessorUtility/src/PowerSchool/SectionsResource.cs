/*
 * Wraps the sections JSON object. SerializeEntities outputs only the section list, or null text
 * when either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class SectionsResource : EntitiesResource
    {
        [JsonProperty("sections")]
        public SectionCollection SectionCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(SectionCollection?.Sections);
        }
    }
}
