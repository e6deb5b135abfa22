namespace Shared.Resource
{
    public enum MessageType
    {
        Verbose = 0,
        Warning = 1,
        Error = 2,
        Exception = 3,
        Critical = 4,
        SyncError = 5
    }
}
