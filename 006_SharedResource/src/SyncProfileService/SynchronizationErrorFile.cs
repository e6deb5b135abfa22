namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// the enum contains the list of file formats for manual downloads.
    /// This enum is used to prepare partner escrow file Ids as well
    /// </summary>
    public enum SynchronizationErrorFile
    {
        ValidationError,

        Escrow
    }
}
