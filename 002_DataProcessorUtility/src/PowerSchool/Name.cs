/*
 * Person name read from the first, middle and last name keys. It is reused by staff, students and
 * principals.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class Name
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("middle_name")]
        public string MiddleName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }
    }
}
