/*
 * Deserializes a PowerSchool students resource whose student field is either a single object or an
 * array, and checks that both read as a list. It also checks that SerializeEntities writes both
 * forms back out as a JSON array.
 */
using System.Linq;
using DataProcessor.Utility.PowerSchool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.DataProcessor.Conversion
{
    /// <summary>PowerSchool API collections, where a one-item collection comes as an object.</summary>
    public class PowerSchoolTests
    {
        [Theory]
        [InlineData("{ 'students': { 'student': { 'id': '1' } } }", "1")]
        [InlineData("{ 'students': { 'student': [ { 'id': '1' }, { 'id': '2' } ] } }", "1 2")]
        public void PowerSchoolCollectionConverterReadsAnObjectOrAnArrayAsAList(string json, string ids)
        {
            var resource = JsonConvert.DeserializeObject<StudentsResource>(json);

            Assert.Equal(ids, string.Join(" ", resource.StudentCollection.Students.Select(student => student.Id)));
            // JArray.Parse throws unless the output is an array, so the single-object case must
            // also come back as an array.
            Assert.Equal(ids, string.Join(" ", JArray.Parse(resource.SerializeEntities()).Select(student => (string)student["id"])));
        }
    }
}
