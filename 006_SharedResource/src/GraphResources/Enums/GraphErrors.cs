/*
 * String constants for error codes and messages; any text match against them depends on each
 * literal staying exactly as written.
 */
namespace Shared.Resource.GraphResources.Enums
{
    public static class GraphErrors
    {
        public const string ExpiredDeltaTokenMessage = "DeltaLink older than 30 days is not supported";
        public const string SyncStateNotFound = "syncStateNotFound";
        public const string SystemStateNoteFoundMessage = "The sync state generation is not found. The delta token is expired and data must be synchronized again";
        public const string UnsupportedQuery = "Request_UnsupportedQuery";
    }
}
