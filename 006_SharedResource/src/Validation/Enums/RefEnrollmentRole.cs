/*
 * Allowed role values for a section enrollment, grouped by the comments into shared, O365-only and
 * GSuite-only roles.
 */
namespace Shared.Resource.Validation.Enums
{
    /// <summary>
    /// The 1edTech OneRoster Section Enrollment role
    /// https://www.imsglobal.org/oneroster-v11-final-csv-tables#tabl-enrollment
    /// </summary>
    public enum RefEnrollmentRole
    {
        //common values
        student,
        /// <summary>
        /// Values are implicit from order (student 0, aide 1), so inserting a member renumbers
        /// every member after it.
        /// </summary>
        aide,
        proctor,
        teacher,

        //O365 only
        nurse,
        /// <summary>
        /// Names are camel case, as in occupationalTherapist.
        /// </summary>
        occupationalTherapist,
        physicalTherapist,
        speechTherapist,
        visionTherapist,
        paraprofessional,
        teacherAssistant,
        staff,

        //GSuite Only
        professor,
        researcher,
        lecturer,
        affiliate,
        adjunct,
        instructor,
        advisor,
        faculty,
        substitute,
        principal,
        administrator,
        alumni,
        chair,
        itAdmin,
        officeStaff,
        specialServices
    }
}
