/*
 * Lists the six record kinds: school, section, staff, student, enrollment and course.
 */
namespace DataProcessor.Utility.DataModels.PowerSchool
{
    public enum EntityType
    {
        School,
        Section,
        Staff,
        Student,
        Enrollment,
        Course
    }
}
