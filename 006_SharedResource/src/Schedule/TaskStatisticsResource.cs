using System;

namespace Shared.Resource.Schedule
{
    /// <summary>
    /// The task statistics resource.
    /// </summary>
    public class TaskStatisticsResource : Resource
    {
        /// <summary>
        /// Represents the relationship type
        /// </summary>
        public const string RelName = "TaskStatistics";

        /// <summary>
        /// HATEOAS rel
        /// </summary>
        public override string Rel => RelName;

        /// <summary>
        /// Gets or sets task name
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// Gets or sets tenant id
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets profile id
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the latest execution status.
        /// </summary>
        public TaskExecutionStatus LatestExecutionStatus { get; set; }

        /// <summary>
        /// Gets or sets the last execution time.
        /// </summary>
        public DateTime? LastExecutionTime { get; set; }

        /// <summary>
        /// Gets or sets the next execution time.
        /// </summary>
        public DateTime? NextExecutionTime { get; set; }
    }
}
