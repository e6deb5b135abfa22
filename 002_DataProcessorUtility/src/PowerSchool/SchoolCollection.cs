/*
 * Holds schools under the school key, read through PowerSchoolCollectionConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class SchoolCollection
    {
        [JsonProperty("school")]
        [JsonConverter(typeof(PowerSchoolCollectionConverter<School>))]
        public List<School> Schools { get; set; }
    }
}
