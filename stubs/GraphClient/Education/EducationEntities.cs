// Stand-in for the directory Graph client's education entities (Microsoft.Azure.ActiveDirectory.GraphClient.Education):
// the directory objects DataProcessor.Utility's directory verification reads, each property named by its directory attribute.
using Newtonsoft.Json;

namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education
{
    /// <summary>
    /// The directory names of the education attributes.
    /// </summary>
    internal static class EducationAttribute
    {
        internal const string Prefix = "extension_fe2174665583431c953114ff7268b7b3_Education_";

        internal const string ObjectType = Prefix + "ObjectType";
    }

    /// <summary>
    /// An object of the directory with its education object type and display name.
    /// </summary>
    public abstract class EducationEntity : DirectoryObject, IEducationObjectBase
    {
        protected EducationEntity(string educationObjectType)
        {
            EducationObjectType = educationObjectType;
        }

        [JsonProperty(EducationAttribute.ObjectType)]
        public string EducationObjectType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// A school of the directory (an administrative unit).
    /// </summary>
    public class School : EducationEntity
    {
        public School() : base("School")
        {
        }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SchoolNumber")]
        public string Number { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SchoolNationalCenterForEducationStatisticsId")]
        public string NCES_ID { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "StateId")]
        public string State_ID { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "LowestGrade")]
        public string GradeLow { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "HighestGrade")]
        public string GradeHigh { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SchoolPrincipalName")]
        public string PrincipalName { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SchoolPrincipalEmail")]
        public string PrincipalEmail { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Address")]
        public string Address { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "City")]
        public string City { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "State")]
        public string State { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Zip")]
        public string Zip { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Phone")]
        public string Phone { get; set; }
    }

    /// <summary>
    /// A user of the directory; its education object type tells whether a student or a teacher.
    /// </summary>
    public abstract class EducationUser : EducationEntity
    {
        protected EducationUser(string educationObjectType) : base(educationObjectType)
        {
        }

        [JsonProperty("givenName")]
        public string GivenName { get; set; }

        [JsonProperty("surname")]
        public string Surname { get; set; }

        [JsonProperty("mail")]
        public string Mail { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty("userPrincipalName")]
        public string UserPrincipalName { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "StateId")]
        public string StateId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "MiddleName")]
        public string MiddleName { get; set; }
    }

    /// <summary>
    /// A student of the directory (a user).
    /// </summary>
    public class Student : EducationUser
    {
        public Student() : base("Student")
        {
        }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_StudentId")]
        public string StudentId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "StudentNumber")]
        public string StudentNumber { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Grade")]
        public string Grade { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "GraduationYear")]
        public string GraduationYear { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "DateOfBirth")]
        public string DateOfBirth { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Gender")]
        public string Gender { get; set; }
    }

    /// <summary>
    /// A teacher of the directory (a user).
    /// </summary>
    public class Teacher : EducationUser
    {
        public Teacher() : base("Teacher")
        {
        }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_TeacherId")]
        public string TeacherId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "TeacherNumber")]
        public string TeacherNumber { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Title")]
        public string Title { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "TeacherStatus")]
        public string TeacherStatus { get; set; }
    }

    /// <summary>
    /// A section of the directory (a group).
    /// </summary>
    public class Section : EducationEntity
    {
        public Section() : base("Section")
        {
        }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SectionId")]
        public string SectionId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SectionName")]
        public string SisName { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SectionNumber")]
        public string Number { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Period")]
        public string Period { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_CourseId")]
        public string CourseId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "CourseName")]
        public string CourseName { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "CourseNumber")]
        public string CourseNumber { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "CourseDescription")]
        public string CourseDescription { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "CourseSubject")]
        public string CourseSubject { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_TermId")]
        public string TermId { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "TermName")]
        public string TermName { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "TermStartDate")]
        public string TermStartDate { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "TermEndDate")]
        public string TermEndDate { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "Status")]
        public string Status { get; set; }
    }
}
