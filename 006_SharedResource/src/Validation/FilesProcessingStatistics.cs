using System;

namespace Shared.Resource.Validation
{
    /// <summary>
    /// Represents statistics for file processing for a district
    /// </summary>
    public class FilesProcessingStatistics
    {
        /// <summary>
        /// Gets or sets the status of the processing.
        /// </summary>
        public FilesProcessingStatus Status { get; set; }

        /// <summary>
        /// Gets the time of last successful file upload.
        /// </summary>
        public DateTime LastSuccessfulFileUploadTime { get; set; }

        /// <summary>
        ///  Gets the time of last file processing result update.
        /// </summary>
        public DateTime LastUpdatedTime { get; set; }
    }
}
