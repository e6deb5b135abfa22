/*
 * Holds sections under the section key, read through PowerSchoolCollectionConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class SectionCollection
    {
        [JsonProperty("section")]
        [JsonConverter(typeof(PowerSchoolCollectionConverter<Section>))]
        public List<Section> Sections { get; set; }
    }
}
