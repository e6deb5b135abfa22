using System;
using Shared.Resource.SyncProfileService;

namespace Shared.Resource.ScheduledTasks
{
    public class TaskSchedulerResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskSchedulerResponse"/> class.
        /// </summary>
        /// <param name="individualTaskDocument">The snapshot document</param>
        /// <param name="success">Flag for success</param>
        public TaskSchedulerResponse(IndividualTaskDocument individualTaskDocument, bool success)
        {
            this.TaskDocument = individualTaskDocument;
            this.Success = success;
            this.CurrentTimeUtc = DateTimeOffset.UtcNow;
        }

        public IndividualTaskDocument TaskDocument { get; set; }

        public bool Success { get; set; }

        public Exception Exception { get; set; }

        public DateTimeOffset CurrentTimeUtc { get; }
    }
}
