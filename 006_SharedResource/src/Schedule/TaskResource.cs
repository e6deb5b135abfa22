using Microsoft.Azure.Management.Scheduler.Models;
using System;

namespace Shared.Resource.Schedule
{
    /// <summary>
    /// The task resource.
    /// </summary>
    public class TaskResource : Resource
    {
        /// <summary>
        /// Represents the relationship type
        /// </summary>
        public const string RelName = "Task";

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
        /// Gets or sets task Uri
        /// </summary>
        public string TaskUri { get; set; }

        /// <summary>
        /// Gets or sets request type for task. POST, PUT, GET or DELETE.
        /// </summary>
        public string TaskRequestType { get; set; }

        /// <summary>
        /// Gets or sets the start time of the task
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets the task execution freqeuncy in minutes
        /// </summary>
        public int FrequencyInMinutes { get; set; }

        /// <summary>
        /// Gets or sets the current state of the task
        /// </summary>
        public JobState State { get; set; }

        /// <summary>
        /// Gets or sets the body of POST or PUT requests.
        /// </summary>
        public object RequestBody { get; set; }
    }
}
