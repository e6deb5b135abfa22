/*
 * States of a service operation run, numbered 1 to 5, so the default 0 is unnamed.
 */
namespace Shared.Resource.ServiceOps
{
    public enum ServiceOperationState
    {
        InProgress = 1,
        Completed = 2,
        Stopped = 3,
        NotRun = 4,
        Error = 5
    }
}
