/*
 * Is, Not and Contains alias Equals (0), NotEquals (1) and In (2).
 */
namespace Shared.Resource.SISInventory.Models
{
    public enum ConditionalOperator
    {
        Equals,
        NotEquals,
        In,
        Is = Equals,
        Not = NotEquals,
        Contains = In,
    }
}
