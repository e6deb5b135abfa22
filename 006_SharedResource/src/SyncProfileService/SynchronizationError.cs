namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// An error of a synchronization run.
    /// </summary>
    public class SynchronizationError
    {
    }
}
