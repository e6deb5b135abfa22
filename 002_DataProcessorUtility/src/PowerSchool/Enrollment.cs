/*
 * Models one section enrollment read from JSON. It links a student id to a section id and holds
 * entry and exit dates and a dropped flag.
 */
using Newtonsoft.Json;
using System;

namespace DataProcessor.Utility.PowerSchool
{
    public class Enrollment : Entity
    {
        public const string Active = "Active";
        public const string Dropped = "Dropped";

        [JsonProperty("section_id")]
        public string SectionId { get; set; }

        [JsonProperty("student_id")]
        public string StudentId { get; set; }

        [JsonProperty("entry_date")]
        public DateTimeOffset EntryDate { get; set; }

        [JsonProperty("exit_date")]
        public DateTimeOffset ExitDate { get; set; }

        [JsonProperty("dropped")]
        public bool IsDropped { get; set; }

        /// <summary>
        /// Status is derived from IsDropped: true gives Dropped and false gives Active. With no
        /// setter, it is written on serialization but never read from JSON.
        /// </summary>
        [JsonProperty("status")]
        public string Status
        {
            get 
            {
                return IsDropped ? Dropped : Active;
            }
        }
    }
}
