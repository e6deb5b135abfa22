/*
 * Describes a scheduling document for one profile. It adds a profile id and a processing time,
 * shown as epoch seconds. Its document id combines tenant, metadata type, task type and profile
 * id.
 */
using Newtonsoft.Json;
using System;

namespace Shared.Resource.ScheduledTasks
{
    public class ProfileIndividualTaskDocument : IndividualTaskDocument
    {
        /// <summary>
        /// Setting the time to BaseDate means a new document serializes the epoch instead of
        /// DateTimeOffset's default, and DateTimeToProcessInSeconds reads as 0.
        /// </summary>
        public ProfileIndividualTaskDocument()
        {
            this.DateTimeToProcessUtc = BaseDate;
        }

        [JsonRequired]
        public string ProfileId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public DateTimeOffset DateTimeToProcessUtc { get; set; }

        /// <summary>
        /// Always derived from DateTimeToProcessUtc and clamped at 0. Values written by the
        /// serializer are discarded by the empty setter.
        /// </summary>
        public int DateTimeToProcessInSeconds
        {
            get
            {
                return Math.Max(0, (int)(this.DateTimeToProcessUtc - BaseDate).TotalSeconds);
            }

            private set
            {
                // NO OP for serializer 
            }
        }

        /// <summary>
        /// Produces TenantId, metadata type, task type and ProfileId joined by dots, so each
        /// profile gets its own document for each task type.
        /// </summary>
        protected override string CreatedDocumentId()
        {
            return this.TenantId + "." + this.SdsMetadataDocumentType.ToString() + "." + this.TaskType.ToString() + "." + this.ProfileId;
        }
    }
}
