/*
 * Models one class section read from JSON. It is tied by string ids to a school, course, term and
 * staff member, and a nested Term object holds that term's details.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class Section : Entity
    {
        [JsonProperty("school_id")]
        public string SchoolId { get; set; }

        [JsonProperty("section_number")]
        public string SectionNumber { get; set; }

        [JsonProperty("term_id")]
        public string TermId { get; set; }

        [JsonProperty("term")]
        public Term TermInfo { get; set; }

        [JsonProperty("course_id")]
        public string CourseId { get; set; }

        /// <summary>
        /// Periods is bound to the JSON expression key, not a periods key, so renaming either side
        /// leaves it null. The value stays an unparsed string.
        /// </summary>
        [JsonProperty("expression")]
        public string Periods { get; set; }

        [JsonProperty("staff_id")]
        public string StaffId { get; set; }

        /// <summary>
        /// The Term ids, school id and years are long, while the outer TermId and SchoolId are
        /// strings, so comparing them needs a conversion. Start and end dates stay as unparsed
        /// strings.
        /// </summary>
        public class Term
        {
            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("local_id")]
            public long LocalId { get; set; }

            [JsonProperty("school_id")]
            public long SchoolId { get; set; }

            [JsonProperty("start_year")]
            public long StartYear { get; set; }

            [JsonProperty("portion")]
            public long Portion { get; set; }

            [JsonProperty("start_date")]
            public string StartDate { get; set; }

            [JsonProperty("end_date")]
            public string EndDate { get; set; }

            [JsonProperty("abbreviation")]
            public string Abbreviation { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }
    }
}
