namespace Shared.Resource.Validation.Enums
{
    /// <summary>
    /// This enum is used values for @role field for CSV batch processing and API response processing
    /// https://www.imsglobal.org/oneroster-v11-final-csv-tables#tabl-user
    /// https://www.imsglobal.org/oneroster-v11-final-response-api-methods
    /// </summary>
    public enum RefUserPrimaryRole
    {
        student,
        aide,
        proctor,
        teacher,
        administrator,
        itAdmin,
        officeStaff,
        nurse,
        occupationalTherapist,
        physicalTherapist,
        speechTherapist,
        visionTherapist,
        paraprofessional,
        teacherAssistant,
        staff,
        professor,
        researcher,
        lecturer,
        affiliate,
        adjunct,
        alumni,
        instructor,
        chair,
        advisor,
        faculty,
        substitute,
        principal,
        specialServices
    }
}
