using System;

namespace Shared.Resource.SyncStatisticsService
{
    /// <summary>
    /// Enum to represent the various Execution statuses of the sync Profile
    /// </summary>
    public enum ProfileExecutionStatus
    {
        /// <summary>
        /// No Sync has been done yet
        /// </summary>
        NotRun = 0,

        /// <summary>
        /// Profile has successfully synced
        /// </summary>
        Success = 1,

        /// <summary>
        /// Provisioning Configuration is not set for the selected profile
        /// </summary>
        Provisioning_Not_Configured = 2,

        /// <summary>
        /// The profile is disabled
        /// </summary>
        Disabled = 3,

        /// <summary>
        /// last sync has failed
        /// </summary>
        Error = 4,

        /// <summary>
        /// Not in use anymore. Use ProfileState instead
        /// </summary>
        [Obsolete("Not in use anymore. Use ProfileState instead")]
        SettingUp = 5,

        /// <summary>
        /// Profile configuration is complete and enabled for sync
        /// </summary>
        SyncEnabled = 6,

        /// <summary>
        /// Not in use . Use ProfileState instead
        /// </summary>
        [Obsolete("Not in use anymore. Use ProfileState instead")]
        FailedSettingUp = 7,

        /// <summary>
        /// A sync is currently in progress
        /// </summary>
        InProgress = 8,

        /// <summary>
        /// Execution of a sync session has started - .i.e. when Sync task spun up - until the sync task exits
        /// </summary>
        Executing = 9,

        /// <summary>
        /// User actionable error. 
        /// </summary>
        ExternalError = 10,

        /// <summary>
        /// Non actionable error
        /// </summary>
        InternalError = 11,

        /// <summary>
        /// Not in use.
        /// 
        /// Note: Only kept for backwards-compatible deserialization 
        /// </summary>
        [Obsolete("Only kept for backwards-compatible deserialization")]
        RetryableSessionError = 12,

        /// <summary>
        /// Not in use.
        /// 
        /// Note: Only kept for backwards-compatible deserialization 
        /// </summary>
        [Obsolete("Only kept for backwards-compatible deserialization")]
        PermanentSessionError = 13,

        /// <summary>
        /// Not in use.
        /// 
        /// Note: Only kept for backwards-compatible deserialization 
        /// </summary>
        [Obsolete("Only kept for backwards-compatible deserialization")]
        EntryLevelErrors = 14,

        /// <summary>
        /// Not in use.
        /// 
        /// Note: Only kept for backwards-compatible deserialization 
        /// </summary>
        [Obsolete("Only kept for backwards-compatible deserialization")]
        FatalSessionError = 15,

        /// <summary>
        /// Logic app is currently extracting data.
        /// </summary>
        Extracting = 16,

        /// <summary>
        /// Logic app is currently validating
        /// </summary>
        Validating = 17
    }
}
