/*
 * Two logical operators: And is 0 and the default, Or is 1.
 */
namespace Shared.Resource.GraphResources.Utilities
{
    public enum LogicalOperator
    {
        And,
        Or,
    }
}
