// Stand-in for the directory Graph client's education objects (Microsoft.Azure.ActiveDirectory.GraphClient.Education):
// plain data holders with the properties the callers copy by name.
using System;

namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education
{
    /// <summary>
    /// A directory object that carries an education object type.
    /// </summary>
    public interface IEducationObjectBase
    {
        string EducationObjectType { get; set; }
    }

    /// <summary>
    /// An education group (a section or a security group).
    /// </summary>
    public class EducationGroup : DirectoryObject, IEducationObjectBase
    {
        public string DisplayName { get; set; }

        public string EducationObjectType { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public string Description { get; set; }

        public string Mail { get; set; }

        public bool? MailEnabled { get; set; }

        public string MailNickname { get; set; }

        public bool? SecurityEnabled { get; set; }

        public string CourseDescription { get; set; }

        public string CourseId { get; set; }

        public string CourseName { get; set; }

        public string CourseNumber { get; set; }

        public string CourseSubject { get; set; }

        public string Number { get; set; }

        public string Period { get; set; }

        public string SectionId { get; set; }

        public string SisName { get; set; }

        public string Status { get; set; }

        public string TermEndDate { get; set; }

        public string TermId { get; set; }

        public string TermName { get; set; }

        public string TermStartDate { get; set; }
    }

    /// <summary>
    /// A group whose members follow a membership rule.
    /// </summary>
    public class DynamicGroup : EducationGroup
    {
        public string MembershipRule { get; set; }

        public string MembershipRuleProcessingState { get; set; }
    }

    /// <summary>
    /// An education administrative unit (a school).
    /// </summary>
    public class EducationAdministrativeUnit : DirectoryObject, IEducationObjectBase
    {
        public string DisplayName { get; set; }

        public string EducationObjectType { get; set; }

        public string AnchorId { get; set; }

        public string Description { get; set; }

        public string SyncSourceId { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string GradeHigh { get; set; }

        public string GradeLow { get; set; }

        public string NCES_ID { get; set; }

        public string Number { get; set; }

        public string Phone { get; set; }

        public string PrincipalEmail { get; set; }

        public string PrincipalName { get; set; }

        public string SchoolId { get; set; }

        public string State { get; set; }

        public string State_ID { get; set; }

        public string Zip { get; set; }
    }
}
