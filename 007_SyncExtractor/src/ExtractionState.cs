/*
 * Extraction outcome codes; NotStarted, valued 0, is what an unset ExtractionState holds.
 */
namespace SyncExtractor
{
    public enum ExtractionState
    {
        Failure = -1,
        NotStarted = 0,
        Complete = 1,
        Partial = 2,
    }
}
