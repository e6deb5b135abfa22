/*
 * Organization types; the first six match OrgType in the rest client, in the same order.
 */
namespace Shared.Resource.Validation.Enums
{
    /// <summary>
    /// https://www.imsglobal.org/oneroster-v11-final-csv-tables#tabl-org
    /// </summary>
    public enum RefOrgType
    {
        department,
        school,
        district,
        local,
        state,
        national,
        /// <summary>
        /// Members from departmentOfEducation on are not in OrgType, so converting them by name
        /// fails.
        /// </summary>
        departmentOfEducation,
        ministryOfEducation,
        university,
        college,
        campus,
        adultEducation,
        municipality,
        academicTrust,
        localAuthority,
        region,
        division,
        province,
        researchCenter,
        program
    }
}
