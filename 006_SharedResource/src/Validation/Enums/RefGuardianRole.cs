/*
 * Guardian relationship roles, capitalized unlike the lowercase role enums, ending with Other.
 */
namespace Shared.Resource.Validation.Enums
{
    /// <summary>
    /// https://www.imsglobal.org/oneroster-v1p1-csv-profile-guide#tabl-user
    /// </summary>
    public enum RefGuardianRole
    {
        Parent,
        Relative,
        Aide,
        Doctor,
        Guardian,
        Child,
        Administrator,
        Other
    }
}
