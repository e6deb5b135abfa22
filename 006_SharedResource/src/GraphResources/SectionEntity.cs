/*
 * Models a class section as a group whose course, term and section details live in education
 * extension attributes. Reading from a Graph group pulls these from AdditionalData, and reading
 * from a legacy education group matches property name and type. ToSectionResource flattens it for
 * the organization service and formats the creation time with DateFormat.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json;
using Shared.Resource.OrganizationService;

namespace Shared.Resource.GraphResources
{
    public class SectionEntity : GroupEntity
    {
        public SectionEntity() { }

        public SectionEntity(EducationGroup group)
        {
            this.FromLegacyEntity(group);
        }

        public SectionEntity(Microsoft.Graph.Group group)
        {
            this.FromGraphEntity(group);
        }

        /// <summary>
        /// Graph groups have no properties with these extension names, so FromGraphEntity takes
        /// each one from AdditionalData and leaves it null when the key is missing.
        /// </summary>
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_CourseDescription")]
        public string CourseDescription { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_CourseId")]
        public string CourseId { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_CourseName")]
        public string CourseName { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_CourseNumber")]
        public string CourseNumber { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_CourseSubject")]
        public string CourseSubject { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SectionNumber")]
        public string Number { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_Period")]
        public string Period { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_SectionId")]
        public string SectionId { get; set; }

        /// <summary>
        /// Holds the section-name extension, kept apart from DisplayName, which ToSectionResource
        /// sends as Name.
        /// </summary>
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SectionName")]
        public string SisName { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_Status")]
        public string Status { get; set; }

        /// <summary>
        /// Term dates stay strings and are passed through unparsed.
        /// </summary>
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_TermEndDate")]
        public string TermEndDate { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_TermId")]
        public string TermId { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_TermName")]
        public string TermName { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_TermStartDate")]
        public string TermStartDate { get; set; }

        /// <summary>
        /// T and Z are literal characters here, so 2021-03-04 05:06:07 +00:00 formats as
        /// 2021-03-04T05:06:07Z; the clock time is taken in the value's own offset, with no
        /// conversion.
        /// </summary>
        public const string DateFormat = "yyyy-MM-ddTHH:mm:ssZ";

        /// <summary>
        /// A missing CreatedDateTime becomes an empty string rather than null; every other field is
        /// copied as is.
        /// </summary>
        public SectionResource ToSectionResource()
        {
            return new SectionResource
            {
                GraphId = ObjectId,
                SectionId = SectionId,
                Number = Number,
                Name = DisplayName,
                SisName = SisName,
                Period = Period,
                Status = Status,
                TermId = TermId,
                TermName = TermName,
                TermStartDate = TermStartDate,
                TermEndDate = TermEndDate,
                CourseId = CourseId,
                CourseName = CourseName,
                CourseNumber = CourseNumber,
                CourseDescription = CourseDescription,
                CourseSubject = CourseSubject,
                CreatedDateTime = CreatedDateTime?.ToString(DateFormat) ?? string.Empty
            };
        }
    }
}
