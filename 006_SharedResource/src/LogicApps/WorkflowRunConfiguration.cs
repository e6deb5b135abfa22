namespace Shared.Resource.LogicApps
{
    /// <summary>
    /// Represents the configuration to be used when running a workflow.
    /// </summary>
    public class WorkflowRunConfiguration
    {
        /// <summary>
        /// True to enable ORLA polling to apply the default delta queries to pull data.
        /// </summary>
        public bool EnableOrlaDeltaQueries { get; set; }

        /// <summary>
        /// True to enable the debug mode where the OrlaDeltaQueries will be executed on both ORLA logic apps and vanilla sync.
        /// </summary>
        public bool EnableDebugMode { get; set; }
    }
}
