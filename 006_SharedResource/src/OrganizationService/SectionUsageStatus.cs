/*
 * Usage states 0 to 4; NotStarted is the default.
 */
namespace Shared.Resource.OrganizationService
{
    public enum SectionUsageStatus
    {
        NotStarted = 0,
        InProgress = 1,
        Complete = 2,
        Failed = 3,
        Stale = 4
    }
}
