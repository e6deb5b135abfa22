/*
 * Serializable stages with spaced values, from Uploaded at 0 to Complete at 100.
 */
namespace Shared.Resource
{
    using System;

    [Serializable]
    public enum FileStage
    {
        Uploaded = 0,
        FileConversion = 5,
        BasicValidation = 10,
        CandidateAadUserFileGeneration = 13,
        UserReportRefresh = 14,
        AdvancedValidation = 20,
        /// <summary>
        /// Obsolete makes any use of Preview raise a compiler warning with this message.
        /// </summary>
        [Obsolete("Preview sync is deprecated. We should never enter this FileStage.")]
        Preview = 25,
        FileGeneration = 30,
        Partitioning = 40,
        Finalize = 90,
        Complete = 100
    }
}
