/*
 * Search kinds 0 to 4; EmptySearch, at 0, is the default.
 */
namespace Shared.Resource.OrganizationService
{
    public enum DirectoryPeopleSearchType
    {
        EmptySearch = 0,
        SearchByGuid = 1,
        SearchByName = 2,
        SearchByGroup = 3,
        SearchByAdvancedQuery = 4
    }
}
