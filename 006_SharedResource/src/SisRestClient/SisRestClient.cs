using System;
using System.ComponentModel.DataAnnotations;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Session information from the 1Roster CSV
    /// https://www.1edtech.org/oneroster11/core#docs-coretypes-sis
    /// </summary>
    public enum AcademicSessionType
    {
        gradingPeriod, semester, schoolYear, term
    }

    public enum ClassType
    {
        homeroom, scheduled
    }
    public enum LMSType
    {
        Canvas
    }
    #region OneRoster v1.1 consts

    /// <summary>
    /// OneRoster v1.1 resource names
    /// </summary>
    public static class OneRosterV11Constants
    {
        private const string ResourceNameAcademicSessions = "academicSessions";
        private const string ResourceNameClasses = "classes";
        private const string ResourceNameEnrollments = "enrollments";
        private const string ResourceNameSchools = "schools";
        private const string ResourceNameStudents = "students";
        private const string ResourceNameTeachers = "teachers";
        private const string ResourceNameUsers = "users";
    }

    public enum ReferenceType
    {
        // listed alphabetically, not by 1Roster spec order
        academicSession, category, @class, course, demographics, enrollment, gradingPeriod, lineItem, org, resource, result, student, teacher, term, user
    }

    /// <summary>
    /// https://www.1edtech.org/oneroster11/core#docs-coretypes-org
    /// </summary>
    public enum OrgType
    {
        department, school, district, local, state, national
    }

    /// <summary>
    /// https://www.1edtech.org/oneroster11/core#docs-coretypes-primitivetypes
    /// </summary>
    public enum RoleType
    {
        administrator, aide, guardian, parent, proctor, relative, student, teacher
    }

    /// <summary>
    /// https://www.1edtech.org/oneroster11/core#docs-coretypes-primitivetypes
    /// </summary>
    public enum StatusType
    {
        active, tobedeleted
    }
    #endregion

    /// <summary>
    /// enum to present the result of test connection result for a particular SIS
    /// </summary>
    public enum TestConnectionResultCode
    {
        Success,
        HostUnreachable,
        ServerUrlIncorrect,
        CredentialsIncorrect,
        ServerError,
        ApplicationError,
        Unknown,
        SecureChannelFailure,
        InvalidAccess,
        InvalidPermissions,
        AuthCodeFailure,
        InvalidScope,
        UnauthorizedClient
    }

    /// <summary>
    /// Shared constants so that the methods and tests can refer to the same 
    /// </summary>
    public static class CanvasConstants
    {
        /// <summary>
        /// Canvas's oauth2 token endpoint
        /// </summary>
        public const string CanvasTokenEndpoint = "login/oauth2/token";

        /// <summary>
        /// Canvas Url Endpoint to check root account permissions
        /// https://canvas.instructure.com/doc/api/accounts.html#method.accounts.permissions
        /// https://canvas.instructure.com/doc/api/all_resources.html
        /// </summary>
        public const string CanvasRootAccountPermissionsEndpoint = "api/v1/accounts/self/permissions?permissions[]=read_course_content" +
            "&permissions[]=read_email_addresses" +
            "&permissions[]=read_roster" +
            "&permissions[]=view_user_logins";

        /// <summary>
        /// Canvas redirectUri required by various Canvas endpoints
        /// Not actually used in our code
        /// </summary>
        public const string CanvasRedirectUriEndpoint = "SyncProfile/VerifyProviderCallback";

        /// <summary>
        /// Gets a particular user information via the API
        /// https://canvas.instructure.com/doc/api/users.html#method.users.api_show
        /// </summary>
        public const string CanvasUsersEndpointFormat = "api/v1/users/{0}";

        /// <summary>
        /// Gets all teacher(active, invited, rejected), ta(active, invited, rejected) and designer(active, invited, rejected) enrollments of particular course.
        /// </summary>
        public const string CanvasCourseInstructorEnrollmentsByUserEndpointFormat = "api/v1/courses/{0}/enrollments?user_id={1}&state[]=active&state[]=invited&state[]=rejected&state[]=creation_pending&state[]=completed&state[]=inactive&state[]=current_and_invited&state[]=current_and_future&state[]=current_and_concluded&type[]=TeacherEnrollment&type[]=TaEnrollment&type[]=DesignerEnrollment";

        /// <summary>
        /// Generic full url format
        /// </summary>
        public const string CanvasFullUrlFormat = "{0}/{1}";

        /// <summary>
        /// Property used for LoginId in Canvas user
        /// </summary>
        public const string CanvasLoginIdProperty = "login_id";

        /// <summary>
        /// Property used for email in Canvas user
        /// </summary>
        public const string CanvasEmailProperty = "email";
        public const string CanvasTeacherEnrollmentType = "TeacherEnrollment";
        public const string CanvasTaEnrollmentType = "TaEnrollment";
        public const string CanvasDesignerEnrollmentType = "DesignerEnrollment";

        /// <summary>
        /// This is a test user enrollment created for each section a teacher teaches
        /// </summary>
        public const string CanvasTestUserEnrollmentType = "StudentViewEnrollment";

        // Canvas Csv file names which match the file name patterns in the Blob extractor.
        public const string CanvasEnrollmentFileName = "enrollment.csv";
        public const string CanvasSectionFileName = "section.csv";
        public const string CanvasSourceUserFileName = "sourceUser.csv";
        public const string CanvasTeacherRosterFileName = "teacherroster.csv";
        public const string CanvasStudentEnrollmentFileName = "studentenrollment.csv";

        /// <summary>
        /// Constants used for reading Canvas CSV extract files
        /// </summary>
        public static class CanvasCSVHeaders
        {
            public const string CourseSectionId = "course_section_id";
            public const string CourseId = "course_id";
            public const string UserId = "user_id";
            public const string Id = "id";
            public const string LimitPrivilegesToCourseSection = "limit_privileges_to_course_section";
            public const string Type = "type";
        }
    }

    /// <summary>
    /// Shared constants so that the methods and tests can refer to the same.
    /// </summary>
    public static class LMSConstants
    {
        public const string OptedInClassIdsFileName = "optedInClassIds.csv";
        public const string RunSpecificUserIdsFileNameFormat = "{0}_userIds.csv";
        public const string RunSpecificClassIdsFileNameFormat = "{0}_classIds.csv";
    }

    /// <summary>
    /// Shared resource codes so that we can map the error deterministically.
    /// </summary>
    public static class LMSStatusCodes
    {
        public const string Success = nameof(Success);
        public const string NotFound = nameof(NotFound);
        public const string ProfileSettingsNotFound = nameof(ProfileSettingsNotFound);
        public const string WebClientExceptionThrown = nameof(WebClientExceptionThrown);
        public const string ExceptionThrown = nameof(ExceptionThrown);
    }

    public interface IOneRosterObjectCollection
    {
        int GetObjectCount();
    }

    public interface IOneRosterV11Entry
    {
        string SourcedId { get; set; }

        StatusType Status { get; set; }
        DateTime DateLastModified { get; set; }
    }

    /// <summary>
    /// Result for enable sync for class
    /// </summary>
    public enum EnableSyncForClassStatus
    {
        Success,
        NoUniqueProfile,
        UnauthenticatedUser,
        InsufficientAADProperties,
        UnauthorizedUser,
        ExceptionThrown,
    }

    /// <summary>
    /// Error codes in the EnableSyncForClass http response's content
    /// </summary>
    public enum EnableSyncForClassErrorCodes
    {
        AAD_LMS_MISMATCH,
        USER_CANNOT_ENABLE_SYNC,
        DISABLED,
        BAD_REQUEST,
        INTERNAL_SERVER_ERROR,
        INSUFFICIENT_AAD_PROPERTIES,
        LMS_TYPE_NOT_IMPLEMENTED,
        NO_UNIQUE_PROFILE
    }

    /// <summary>
    /// Different ISD match states for the EnableSyncForClass endpoint
    /// </summary>
    public enum EnableSyncForClassIdentityMatchingStatus
    {
        Match,
        Mismatch,
        BadRequest,
    }
}
