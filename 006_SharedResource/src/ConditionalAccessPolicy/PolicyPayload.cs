/*
 * Plain pair of a policy id and a policy name.
 */
namespace Shared.Resource.ConditionalAccessPolicy
{
    public class PolicyPayload
    {
        public string PolicyId { get; set; }

        public string PolicyName { get; set; }
    }
}
