namespace Shared.Models.Sync.ProfileManagement
{
    /// <summary>
    /// The state of the most recent sync of a profile; a profile that has never synced has none.
    /// </summary>
    public class SynchronizationProfileState
    {
    }
}
