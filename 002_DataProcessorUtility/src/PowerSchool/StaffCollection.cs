/*
 * Holds staff under the staff key, read through PowerSchoolCollectionConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class StaffCollection
    {
        [JsonProperty("staff")]
        [JsonConverter(typeof(PowerSchoolCollectionConverter<Staff>))]
        public List<Staff> Staff { get; set; }
    }
}
