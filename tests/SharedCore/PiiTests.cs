using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Logging;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class PiiTests
    {
        public class Student
        {
            [PiiData]
            [JsonProperty("name")]
            public string DisplayName { get; set; }

            [JsonIgnore]
            public string Notes { get; set; }

            public int Grade { get; set; }
        }

        public class Section
        {
            public string Title { get; set; }

            public List<Student> Students { get; set; }

            public Teacher Teacher { get; set; }
        }

        [AuditIgnore]
        public class Teacher
        {
            public string Email { get; set; }
        }

        public class School
        {
            public Dictionary<string, Student> Pupils { get; set; }

            public List<Dictionary<string, string>> Codes { get; set; }
        }

        private const string Start = PiiFormatter.PiiStartMarker;
        private const string End = PiiFormatter.PiiEndMarker;

        [Theory]
        [InlineData("default", "Kim Lee", Start + "Kim Lee" + End)]
        [InlineData("url", "https://roster.example/schools/7?name=North", "https://roster.example" + Start + "/schools/7?name=North" + End)]
        [InlineData("url", "https://roster.example/", "https://roster.example/")]
        [InlineData("url", "not a url", Start + "not a url" + End)]
        [InlineData("upn", "kim@contoso.edu", Start + "kim_::PII_@contoso.edu")]
        [InlineData("upn", "kim", Start + "kim" + End)]
        public void Formatter_MarksThePrivatePart(string format, string content, string expected)
        {
            var formatter = format == "url" ? PiiFormat.Url : format == "upn" ? new UpnPiiFormatter() : PiiFormat.Default;

            Assert.Equal(expected, formatter.ToPiiString(content));
        }

        [Fact]
        public void Converter_MarksPiiAndLeavesOutIgnoredFields()
        {
            var section = new Section
            {
                Title = "Math",
                Students = new List<Student> { new Student { DisplayName = "Kim Lee", Notes = "private", Grade = 7 } },
                Teacher = new Teacher { Email = "t@contoso.edu" },
            };

            var json = JsonConvert.SerializeObject(section, new PiiJsonConverter());

            Assert.Equal($"{{\"Title\":\"Math\",\"Students\":[{{\"name\":\"{Start}Kim Lee{End}\",\"Grade\":7}}],\"Teacher\":{{}}}}", json);
        }

        [Fact]
        public void Converter_WritesDictionariesAndMarksPiiInTheirValues()
        {
            var school = new School
            {
                Pupils = new Dictionary<string, Student> { { "7", new Student { DisplayName = "Kim Lee", Grade = 7 } } },
                Codes = new List<Dictionary<string, string>> { new Dictionary<string, string> { { "urn", "100001" } } },
            };

            var json = JsonConvert.SerializeObject(school, new PiiJsonConverter());

            Assert.Equal($"{{\"Pupils\":{{\"7\":{{\"name\":\"{Start}Kim Lee{End}\",\"Grade\":7}}}},\"Codes\":[{{\"urn\":\"100001\"}}]}}", json);
        }
    }
}
