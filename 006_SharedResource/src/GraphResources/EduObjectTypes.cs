/*
 * String constants naming education object types, with nested classes grouping further names;
 * being const, the values are copied into callers at compile time.
 */
namespace Shared.Resource.GraphResources
{
    public static class EduObjectTypes
    {
        public const string AllStudentsSecurityGroup = "AllStudentsSecurityGroup";
        public const string AllTeachersSecurityGroup = "AllTeachersSecurityGroup";
        public const string Contact = "Contact";
        public const string Course = "Course";
        public const string District = "District";
        public const string DynamicGroupStudents = "DynamicGroupStudents";
        public const string DynamicGroupTeachers = "DynamicGroupTeachers";
        public const string Parent = "Parent";
        public const string School = "School";
        public const string Section = "Section";
        public const string Student = "Student";
        public const string Teacher = "Teacher";

        /// <summary>
        /// nameof makes each value equal its own member name, so SchoolSG is "SchoolSG", and
        /// renaming a member changes its value.
        /// </summary>
        public class Intune
        {
            public const string SchoolSG = nameof(SchoolSG);
            public const string SchoolStudentsSG = nameof(SchoolStudentsSG);
            public const string SchoolTeachersSG = nameof(SchoolTeachersSG);
        }

        /// <summary>
        /// Holds the same text as the outer Section constant and is reached as
        /// EduObjectTypes.MSGraph.Section.
        /// </summary>
        public class MSGraph
        {
            public const string Section = "Section";
        }
    }
}
