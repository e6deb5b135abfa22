using Shared.Resource.ProfileManagement;
using System.Collections.Generic;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// Represents a representation of synchronization errors.
    /// </summary>
    public class SynchronizationErrorsPagedResource
    {
        /// <summary>Gets or sets errors.</summary>
        /// <value>The errors.</value>
        public ICollection<SynchronizationError> Errors { get; set; }

        /// <summary>Gets or sets the next skip token.</summary>
        /// <value>The next skip token.</value>
        public string NextSkipToken { get; set; }

        /// <summary>Gets or sets the next page link.</summary>
        /// <value>The next page link.</value>
        public string NextPageLink { get; set; }

        /// <summary>Gets or sets the total number of available records that match the current error filter.</summary>
        /// <value>The total count.</value>
        public int TotalCount { get; set; }
    }
}
