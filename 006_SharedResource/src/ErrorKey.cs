/*
 * Keys 0 to 16 with explicit numbers, so a new member needs a new number to leave existing values
 * unchanged.
 */
namespace Shared.Resource
{
    public enum ErrorKey
    {
        School = 0,
        Section = 1,
        Student = 2,
        Teacher = 3,
        StudentEnrollment = 4,
        TeacherRoster = 5,
        Warning = 6,
        Org = 7,
        Class = 8,
        SourceUser = 9,
        Enrollment = 10,
        GuardianRelationship = 11,
        Roles = 12,
        AcademicSessions = 13,
        Courses = 14,
        CandidateAADUser = 15,
        User = 16,
    }
}
