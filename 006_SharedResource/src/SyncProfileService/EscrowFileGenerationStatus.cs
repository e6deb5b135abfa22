/*
 * Escrow file status; the default 0 is NotAvailable, and the rest run 1 to 4.
 */
namespace Shared.Resource.SyncProfileService
{
    public enum EscrowFileGenerationStatus
    {
        NotAvailable = 0,
        Requested,
        InProgress,
        ReadyForDownload,
        Error
    }
}
