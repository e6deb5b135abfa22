/*
 * Holds students under the student key, read through PowerSchoolCollectionConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class StudentCollection
    {
        [JsonProperty("student")]        
        [JsonConverter(typeof(PowerSchoolCollectionConverter<Student>))]
        public List<Student> Students { get; set; }
    }
}
