// Stand-in for the directory Graph client's school security groups (Microsoft.Azure.ActiveDirectory.GraphClient.Education.Intune):
// the groups DataProcessor.Utility's directory verification reads, each property named by its directory attribute.
using Newtonsoft.Json;

namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education.Intune
{
    /// <summary>
    /// A security group of a school; its education object type tells which.
    /// </summary>
    public abstract class SchoolGroup : EducationEntity
    {
        protected SchoolGroup(string educationObjectType) : base(educationObjectType)
        {
        }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty(EducationAttribute.Prefix + "SyncSource_SchoolId")]
        public string SchoolId { get; set; }
    }

    /// <summary>
    /// The security group of a school.
    /// </summary>
    public class School : SchoolGroup
    {
        public School() : base("SchoolSG")
        {
        }
    }

    /// <summary>
    /// The security group of a school's teachers.
    /// </summary>
    public class SchoolTeachers : SchoolGroup
    {
        public SchoolTeachers() : base("SchoolTeachersSG")
        {
        }
    }

    /// <summary>
    /// The security group of a school's students.
    /// </summary>
    public class SchoolStudents : SchoolGroup
    {
        public SchoolStudents() : base("SchoolStudentsSG")
        {
        }
    }
}
