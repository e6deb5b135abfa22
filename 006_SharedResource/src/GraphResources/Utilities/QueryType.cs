/*
 * Query kinds with implicit values 0 to 3; Filter is the default.
 */
namespace Shared.Resource.GraphResources.Utilities
{
    public enum QueryType
    {
        Filter,
        Paging,
        OrderBy,
        Search,
    }
}
