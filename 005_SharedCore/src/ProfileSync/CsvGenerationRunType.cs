namespace Shared.Core.ProfileSync
{
    /// <summary>
    /// Represents the different types of sync runs.
    /// </summary>
    public enum CsvGenerationRunType
    {
        /// <summary>
        /// Initial sync run.
        /// </summary>
        Initial,

        /// <summary>
        /// Daily sync run.
        /// </summary>
        Daily,

        /// <summary>
        /// Continuation sync run that happens when the previous run wasn't complete.
        /// </summary>
        Continuation,

        /// <summary>
        /// Continuation sync run that happens when the previous run was completed, but some failures are recorded.
        /// </summary>
        ContinuationAfterError,
        
        /// <summary>
        /// Scheduled sync run type that is used. eg for class CSV generation
        /// </summary>
        Scheduled,
    }
}
