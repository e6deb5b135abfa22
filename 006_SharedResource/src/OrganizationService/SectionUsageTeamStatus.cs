/*
 * Team states 0 to 3; None is the default.
 */
namespace Shared.Resource.OrganizationService 
{
    public enum SectionUsageTeamStatus
    {
        None = 0,
        Archived = 1,
        Active = 2,
        Error = 3
    } 
}
