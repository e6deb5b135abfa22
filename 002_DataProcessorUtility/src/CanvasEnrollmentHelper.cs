/*
 * Chooses one Canvas enrollment when a user has several in the same course section, preferring
 * instructor roles, and recognizes the test-student enrollment type.
 */
using Shared.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataProcessor.Utility
{
    public static class CanvasEnrollmentHelper
    {
        /// <summary>
        /// Logs when more than one enrollment is given, then returns the first Teacher, Ta or
        /// Designer enrollment in input order, or else the first enrollment; for example,
        /// [StudentEnrollment, TaEnrollment] gives the TaEnrollment row. Each row needs a type key,
        /// and the log reads user_id and course_section_id from the first row.
        /// </summary>
        public static Dictionary<string, string> GetHighestEnrollment(IEnumerable<Dictionary<string, string>> enrollments)
        {
            if (enrollments.Count() > 1)
            {
                EventTrace.Log.Message($"GetHighestEnrollment: Conficting enrollments exist for user: {enrollments.First()["user_id"]} in course section: {enrollments.First()["course_section_id"]}");
            }

            var teacherEnrollments = enrollments.Where(entry => IsCanvasInstructorEnrollmentType(entry["type"]));
            return teacherEnrollments.Any() ? teacherEnrollments.First() : enrollments?.First();
        }

        /// <summary>
        /// Matches ignoring case, and a null type gives false.
        /// </summary>
        public static bool IsCanvasTestUserEnrollmentType(string enrollmentType)
        {
            return string.Equals(enrollmentType, "StudentViewEnrollment", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsCanvasInstructorEnrollmentType(string enrollmentType)
        {
            return string.Equals(enrollmentType, "TeacherEnrollment", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(enrollmentType, "TaEnrollment", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(enrollmentType, "DesignerEnrollment", StringComparison.OrdinalIgnoreCase);
        }
    }
}
