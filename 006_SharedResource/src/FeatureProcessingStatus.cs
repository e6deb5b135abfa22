/*
 * Spaced values order None, InProgress, CompleteWithError and Completed from 0 to 100.
 */
namespace Shared.Resource
{
    public enum FeatureProcessingStatus
    {
        None = 0,
        InProgress = 10,
        CompleteWithError = 90,
        Completed = 100
    }
}
