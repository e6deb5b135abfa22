// Stand-in for the directory Graph client's school security groups (Microsoft.Azure.ActiveDirectory.GraphClient.Education.Intune):
// the groups DataProcessor.Utility's directory verification reads, each property named by its directory attribute.
using Newtonsoft.Json;

namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education.Intune
{
    /// <summary>
    /// The security group of a school.
    /// </summary>
    public class School : DirectoryObject, IEducationObjectBase
    {
        public School()
        {
            EducationObjectType = "SchoolSG";
        }

        [JsonProperty(EducationAttribute.ObjectType)]
        public string EducationObjectType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }
    }

    /// <summary>
    /// The security group of a school's teachers.
    /// </summary>
    public class SchoolTeachers : DirectoryObject, IEducationObjectBase
    {
        public SchoolTeachers()
        {
            EducationObjectType = "SchoolTeachersSG";
        }

        [JsonProperty(EducationAttribute.ObjectType)]
        public string EducationObjectType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }
    }

    /// <summary>
    /// The security group of a school's students.
    /// </summary>
    public class SchoolStudents : DirectoryObject, IEducationObjectBase
    {
        public SchoolStudents()
        {
            EducationObjectType = "SchoolStudentsSG";
        }

        [JsonProperty(EducationAttribute.ObjectType)]
        public string EducationObjectType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }
    }
}
