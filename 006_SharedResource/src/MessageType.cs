/*
 * Severity levels 0 to 5; the later names alias these, so FatalError and Stop both equal Critical,
 * which is 4.
 */
namespace Shared.Resource
{
    public enum MessageType
    {
        Verbose = 0,
        Warning = 1,
        Error = 2,
        Exception = 3,
        Critical = 4,
        SyncError = 5,
        CriticalError = Critical,
        FatalError = Critical,
        Stop = Critical,
        DataValidationError = Error,
        DefFormatError = Error,
        ErrorBlob = Error
    }
}
