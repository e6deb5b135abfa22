/*
 * Base for per-task scheduling documents stored through SdsDocumentTemplate. It records the task
 * type, the last processing time, error count and state, and an execution id and region.
 * Subclasses build the document id by overriding CreatedDocumentId.
 */
using Newtonsoft.Json;
using Shared.Resource.SyncProfileService;
using System;

namespace Shared.Resource.ScheduledTasks
{
    public abstract class IndividualTaskDocument : SdsDocumentTemplate
    {
        public static readonly DateTimeOffset BaseDate = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

        private int lastProcessedTimeUtcInSeconds;

        [JsonRequired]
        public SdsTaskDocumentType TaskType { get; set; }

        [JsonRequired]
        public DateTimeOffset LastProcessedTimeUtc { get; set; }

        /// <summary>
        /// NullValueHandling.Include writes this as an explicit null when unset, instead of leaving
        /// the key out.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public int? ProcessingErrorCount { get; set; }

        public bool IsErrorState { get; set; }

        public string ExecutionId { get; set; }

        public string Region { get; set; }

        /// <summary>
        /// The value is worked out on every read as whole seconds since the Unix epoch BaseDate,
        /// with anything below zero clamped to 0. For example, a LastProcessedTimeUtc two minutes
        /// after BaseDate gives 120. A value stored by the setter is overwritten on the next read.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public virtual int LastProcessedInUtcInSeconds
        {
            get
            {
                this.lastProcessedTimeUtcInSeconds = Math.Max(0, (int)(LastProcessedTimeUtc - BaseDate).TotalSeconds);
                return this.lastProcessedTimeUtcInSeconds;
            }
            set
            {
                this.lastProcessedTimeUtcInSeconds = value;
            }
        }
    }
}
