/*
 * Describes the master scheduling document for a task type and region. It stores check-in time,
 * wait settings and execution details. It exposes the check-in time as epoch seconds and builds
 * its own id the first time the id is read, unless one was already set.
 */
using Newtonsoft.Json;
using Shared.Resource.SyncProfileService;
using System;

namespace Shared.Resource.ScheduledTasks
{
    public class MasterTaskDocument
    {
        public static readonly DateTimeOffset BaseDate = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

        private string documentId;

        private int lastCheckedInTimeUtcInSeconds;

        [JsonRequired]
        public SdsMetadataDocumentType SdsMetadataDocumentType { get; set; }

        [JsonRequired]
        public SdsTaskDocumentType TaskType { get; set; }

        [JsonRequired]
        public DateTimeOffset LastCheckedInTimeUtc { get; set; }

        [JsonRequired]
        public int ProcessingWaitTimeInMinutes { get; set; }

        /// <summary>
        /// The wait time here is in seconds, while ProcessingWaitTimeInMinutes above is in minutes.
        /// </summary>
        [JsonRequired]
        public int StaleWaitTimeInSeconds { get; set; }

        public string ExecutionId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string Region { get; set; }

        /// <summary>
        /// The value is recomputed from LastCheckedInTimeUtc on each read as seconds since
        /// BaseDate, clamped at 0. For example, 90 seconds after BaseDate gives 90. A value stored
        /// by the setter does not survive the next read.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public int LastCheckedInUtcInSeconds
        {
            get
            {
                this.lastCheckedInTimeUtcInSeconds = Math.Max(0, (int)(LastCheckedInTimeUtc - BaseDate).TotalSeconds);
                return this.lastCheckedInTimeUtcInSeconds;
            }
            set
            {
                this.lastCheckedInTimeUtcInSeconds = value;
            }
        }

        /// <summary>
        /// A blank id is replaced by a generated one on first read and then kept. Later changes to
        /// TaskType or Region therefore do not change it. Newtonsoft can fill the private setter
        /// because the property is marked JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public virtual string Id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.documentId))
                {
                    this.documentId = this.CreatedDocumentId();
                }

                return this.documentId;
            }

            private set
            {
                this.documentId = value;
            }
        }

        /// <summary>
        /// Joins the task type name, a dot, the metadata type name, a dot and Region. A null Region
        /// leaves a trailing dot.
        /// </summary>
        private string CreatedDocumentId()
        {
            return this.TaskType.ToString() + "." + this.SdsMetadataDocumentType.ToString() + "." + this.Region;
        }
    }
}
