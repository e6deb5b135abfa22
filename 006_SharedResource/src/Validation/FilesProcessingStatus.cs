using System;

namespace Shared.Resource.Validation
{
    /// <summary>
    /// Enum to represent the states of file upload, validation and processing in the Admin Portal.
    /// These states cover uploaded, file partitioning, validation, sync and completion.
    /// </summary>
    public enum FilesProcessingStatus
    {
        Uploaded = 0,

        [Obsolete("AdvancedValidationInProgress is deprecated. Please use InProgress instead.")]
        AdvancedValidationInProgress = 1,

        [Obsolete("AdvancedValidationComplete is deprecated, Please user FileStageComplete instead")]
        AdvancedValidationComplete = 2,

        [Obsolete("PartitioningInProgress is deprecated. Please use InProgress instead.")]
        PartitioningInProgress = 3,

        [Obsolete("PartitioningComplete is deprecated, Please user FileStageComplete instead")]
        PartitioningComplete = 4,

        /// <summary>
        /// The file upload state if left in "Upload Pending" state results in a "TimedOut" state.  
        /// </summary>
        TimeOut = 5,

        /// <summary>
        /// The file validation state if left in any intermediate state results in an "Exception" state.   
        /// </summary>
        Exception = 6,

        [Obsolete("AdvancedValidationCompleteWithErrors is deprecated, Please user CompleteWithError instead")]
        AdvancedValidationCompleteWithErrors = 7,

        [Obsolete("BasicValidationCompleteWithErrors is deprecated, Please user CompleteWithError instead")]
        BasicValidationCompleteWithErrors = 8,

        [Obsolete("BasicValidationComplete is deprecated, Please user FileStageComplete instead")]
        BasicValidationComplete = 9,

        [Obsolete("FileGenerationInProgress is deprecated. Please use InProgress instead.")]
        FileGenerationInProgress = 10,

        [Obsolete("FileGenerationCompleteWithErrors is deprecated, Please user CompleteWithError instead")]
        FileGenerationCompleteWithErrors = 11,

        [Obsolete("FileGenerationComplete is deprecated, Please user FileStageComplete instead")]
        FileGenerationComplete = 12,

        [Obsolete("AdvancedValidationException is deprecated, Please user Exception instead")]
        AdvancedValidationException = 13,

        [Obsolete("FileGenerationException is deprecated, Please user Exception instead")]
        FileGenerationException = 14,

        [Obsolete("PartitioningException is deprecated, Please user Exception instead")]
        PartitioningException = 15,

        InProgress = 16,
        CompleteWithError = 17,

        /// <summary>
        /// Stages means partitioning, validation and file generation.
        /// </summary>
        FileStageComplete = 98,

        FileProcessingComplete = 100,

        /// <summary>
        /// The file processing is aborted as we observed inactivity on the last stage of the file processing and the sync is not running for given files
        /// </summary>
        FileProcessingTerminated = 101
    }
}
