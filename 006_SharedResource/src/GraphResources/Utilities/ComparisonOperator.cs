/*
 * Comparison operators with implicit values 0 to 3, with Eq first.
 */
namespace Shared.Resource.GraphResources.Utilities
{
    public enum ComparisonOperator
    {
        Eq,
        Ge,
        Le,
        Startswith,
    }
}
