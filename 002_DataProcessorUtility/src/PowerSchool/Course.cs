/*
 * Maps course JSON into objects: CourseCollection reads its "course" property through
 * PowerSchoolCollectionConverter, and each Course takes its id, name and number from snake_case
 * keys as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
	public class CourseCollection
	{
		[JsonProperty("course")]
		[JsonConverter(typeof(PowerSchoolCollectionConverter<Course>))]
		public List<Course> Courses { get; set; }
	}

	public class Course : Entity
	{
		[JsonProperty("id")]
		public string CourseId { get; set; }

		[JsonProperty("course_name")]
		public string CourseName { get; set; }

		[JsonProperty("course_number")]
		public string CourseNumber { get; set; }
	}
}
